using Android.App;
using Android.Content;
using Android.OS;

/// <summary>
/// The ongoing notification's action: stops the foreground service, which takes its notification with it.
/// </summary>
[Service(Exported = false)]
public class NotificationActionService : Service
{
    public override IBinder OnBind(Intent intent)
    {
        return null;
    }

    public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
    {
        StopService(new Intent(this, typeof(ForegroundOtpService)));
        StopSelf();
        return StartCommandResult.NotSticky;
    }
}
