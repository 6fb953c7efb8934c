/*
 * Relays a connect-started broadcast to MessagingCenter, with the intent's mac extra as the sender
 * of a reread-delay trigger.
 */
using Android.App;
using Android.Content;
using System;
using Xamarin.Forms;

[IntentFilter(new[] { "fi.symeria.mobilecommunication.CONNECT_STARTED" })]
[BroadcastReceiver(Enabled = true, Exported = false)]
public class ConnectStartedReceiver : BroadcastReceiver
{
    public override void OnReceive(Context context, Intent intent)
    {
        // Any exception during the send is swallowed.
        try
        {
            MessagingCenter.Send(intent.GetStringExtra("mac"), BleMessages.TriggerRereadDelay);
        }
        catch (Exception)
        {}
    }
}
