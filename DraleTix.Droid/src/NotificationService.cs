/*
 * Handles a notification tap delivered as a started, unbound service. The extras are read on a
 * background task. For security level 3, the device id and title are stored in preferences and the
 * app's launch intent is started. Otherwise a notification-clicked message is sent and that
 * device's notification is cancelled. Both paths then stop the service for this start id.
 */
using Android.App;
using Android.Content;
using Android.OS;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

[Service(Exported = false)]
public class NotificationService : Service
{
    public override IBinder OnBind(Intent intent)
    {
        return null;
    }

    public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
    {
        Task.Run(() =>
        {
            string title = intent.Extras.GetString("title");
            string deviceId = intent.Extras.GetString("deviceID");
            int securityLevel = intent.Extras.GetInt("securityLevel");

            if (securityLevel == 3)
            {
                Preferences.Set(StateKeys.Authenticate, deviceId);
                Preferences.Set(StateKeys.Title, title);

                Context context = Android.App.Application.Context;
                Intent launchIntent = context.PackageManager.GetLaunchIntentForPackage(context.PackageName);
                context.StartActivity(launchIntent);
                StopSelf(startId);

                return;
            }

            MessagingCenter.Send(deviceId, BleMessages.NotificationClicked);

            DependencyService.Get<IPairingSession>().CancelNotification(deviceId);
            StopSelf(startId);
        });

        // If the process is killed, Android does not restart the service unless a new intent
        // arrives.
        return StartCommandResult.NotSticky;
    }
}
