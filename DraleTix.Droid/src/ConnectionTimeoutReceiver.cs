/*
 * Turns a connection-timeout broadcast into two MessagingCenter messages for the same mac: first a
 * timeout notice, then a reset of the reread delay.
 */
using Android.App;
using Android.Content;
using Xamarin.Forms;

[IntentFilter(new[] { "fi.symeria.mobilecommunication.CONNECT_TIMEOUT" })]
[BroadcastReceiver(Enabled = true, Exported = false)]
public class ConnectionTimeoutReceiver : BroadcastReceiver
{
    public override void OnReceive(Context context, Intent intent)
    {
        string mac = intent.GetStringExtra("mac");
        MessagingCenter.Send(mac, BleMessages.ConnectionTimeout);
        MessagingCenter.Send(mac, BleMessages.ResetRereadDelay);
    }
}
