/*
 * Relays a connection-successful broadcast from within this app to MessagingCenter, with the
 * intent's mac extra as the message sender.
 */
using Android.App;
using Android.Content;
using Xamarin.Forms;

[IntentFilter(new[] { "fi.symeria.mobilecommunication.CONNECT_SUCCESSFUL" })]
[BroadcastReceiver(Enabled = true, Exported = false)]
public class ConnectionSuccessReceiver : BroadcastReceiver
{
    public override void OnReceive(Context context, Intent intent)
    {
        MessagingCenter.Send(intent.GetStringExtra("mac"), BleMessages.ConnectionSuccessful);
    }
}
