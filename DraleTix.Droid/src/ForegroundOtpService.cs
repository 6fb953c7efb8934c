/*
 * Keeps OTP SMS handling alive as a started foreground service. OnCreate sets IsRunning, creates
 * the notification channel on Android 8.0+, and promotes the service with ongoing notification
 * 10000. It then starts the SmsMonitor listeners for screen state and airplane mode. OnDestroy
 * reverses this: it stops the listeners, clears IsRunning and cancels the same notification id.
 * Binding is not supported, and the Sticky result asks the system to recreate the service after it
 * is killed.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Gms.Auth.Api.Phone;
using System.Text;
using DraleTix.Droid;
using Xamarin.Forms;
using Android.Gms.Common.Apis;
using Android.Runtime;
using Xamarin;

[Service(Exported = false)]
public class ForegroundOtpService : Service
{
    /// <summary>
    /// Static and volatile, so any thread reading it sees the latest value. It is true between
    /// OnCreate and OnDestroy.
    /// </summary>
    public static volatile bool IsRunning;
    public static volatile bool IsActive;

    // Notification channel for the foreground service (required for Android O and above)
    const string SERVICE_CHANNEL_ID = "service_channel";

    private SmsMonitor mSmsMonitor;

    public ForegroundOtpService() : base()
    {
        // Created in the constructor, so it already exists when OnCreate starts its listeners.
        mSmsMonitor = new SmsMonitor();
}

public override void OnCreate()
    {
        base.OnCreate();

        IsRunning = true;

        // The channel is created before the notification is built and posted.
        CreateServiceChannel(); // Creates required notification channel for foreground service

        var notificationHelper = new NotificationHelper();
        var notification = notificationHelper.CreateOngoingNotification();
        // This id must match the Cancel call in OnDestroy, or the notification would remain.
        StartForeground(10000, notification); // Start service in the foreground
        mSmsMonitor.StartListenScreenStateChanges();
        mSmsMonitor.StartListenAirplaneModeChanges();
    }
    public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
    {
        // Sticky: if the process is killed, Android recreates the service and may call this with a
        // null intent.
        return StartCommandResult.Sticky;
    }

    public override void OnDestroy()
    {
        mSmsMonitor.StopListenStateChanges();
        IsRunning = false;
        NotificationManager notificationMgr = (NotificationManager)GetSystemService(NotificationService);
        // Same id as the one passed to StartForeground.
        notificationMgr.Cancel(10000);
        base.OnDestroy();
    }

    // Creates required notification channel for foreground service 
    void CreateServiceChannel()
    {
		// Notification channels are only supported on android O and above
		if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
		{ // Android 8.0, API level 26
            var name = Resources.GetString(Resource.String.serv_notif_channel_name);
            var description = GetString(Resource.String.serv_notif_channel_desc);
            // High importance makes the channel's notifications more prominent; the name and
            // description are read from string resources.
            var notificationChannel = new NotificationChannel(SERVICE_CHANNEL_ID, name, NotificationImportance.High)
            {
                Description = description
            };

            NotificationManager notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.CreateNotificationChannel(notificationChannel);
        }
    }

    public static bool IsServiceRunning()
    {
        return IsRunning;
    }

    public override IBinder OnBind(Intent intent)
    {
        // Returning null means clients cannot bind; the service is only started.
        return null;
    }
}
