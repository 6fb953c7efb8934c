/*
 * Named integer constants for the channel and service-notification string entries; the private
 * constructor keeps the class from being instantiated.
 */
namespace DraleTix.Droid
{
	public partial class Resource
	{
		
		public partial class String
		{
			
			public const int channel_name = 2131558408;
			public const int channel_description = 2131558409;
			public const int serv_notif_channel_name = 2131558410;
			public const int serv_notif_channel_desc = 2131558411;
			
			private String()
			{
			}
		}
	}
}
