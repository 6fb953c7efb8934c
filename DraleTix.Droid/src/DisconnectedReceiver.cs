/*
 * Relays a disconnected broadcast to MessagingCenter, with the intent's mac extra as the sender.
 */
using Android.App;
using Android.Content;
using System;
using Xamarin.Forms;

[IntentFilter(new[] { "fi.symeria.mobilecommunication.DISCONNECTED" })]
[BroadcastReceiver(Enabled = true, Exported = false)]
public class DisconnectedReceiver : BroadcastReceiver
{
    public override void OnReceive(Context context, Intent intent)
    {
        // Failures during the send are ignored, so the receiver never throws.
        try
        {
            MessagingCenter.Send(intent.GetStringExtra("mac"), BleMessages.ConnectionDisconnected);
        }
        catch (Exception)
        {}
    }
}
