/*
 * Each start builds the ongoing notification with NotificationHelper and posts it under id 10000,
 * so a repeated start replaces that same notification. NotSticky stops the system from restarting
 * the service after it is killed, and OnBind returns null, so the service can't be bound.
 */
using Android.App;
using Android.Content;
using Android.Runtime;

[Service(Exported = false)]
public class NotificationToggleService : Service
{
    public override Android.OS.IBinder OnBind(Intent intent)
    {
        return null;
    }

    public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
    {
        NotificationManager notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
        NotificationHelper notification = new NotificationHelper();
        var build = notification.CreateOngoingNotification();
        notificationManager.Notify(10000, build);
        return StartCommandResult.NotSticky;
    }
}
