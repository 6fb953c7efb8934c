using Android.Content;

/// <summary>
/// The SMS listener stops when the screen goes off or the phone is in airplane mode; this starts it again when
/// the screen comes on or airplane mode goes off.
/// </summary>
public class SmsMonitor
{
    private readonly StateReceiver receiver = new StateReceiver();

    public void StartListenScreenStateChanges()
    {
        IntentFilter filter = new IntentFilter(Intent.ActionScreenOn);
        filter.AddAction(Intent.ActionScreenOff);
        Android.App.Application.Context.RegisterReceiver(receiver, filter);
    }

    public void StartListenAirplaneModeChanges()
    {
        Android.App.Application.Context.RegisterReceiver(receiver, new IntentFilter(Intent.ActionAirplaneModeChanged));
    }

    public void StopListenStateChanges()
    {
        Android.App.Application.Context.UnregisterReceiver(receiver);
    }

    private class StateReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action == Intent.ActionScreenOn
                || (intent.Action == Intent.ActionAirplaneModeChanged && !intent.GetBooleanExtra("state", false)))
            {
                new SmsRetrieverHelper().StartSmsListener();
            }
        }
    }
}
