/*
 * Builds and posts the app's Android notifications from custom RemoteViews layouts: a plain status
 * notification, a per-device security notification whose tap either opens MainActivity or starts
 * NotificationService, and the ongoing notification returned for a foreground service. Each device
 * id is mapped through notificationIdStore to a notification id, so a later post or cancel for the
 * same device hits the same entry. Layout choice, padding and text colours are tuned per
 * manufacturer, API level and night mode. notificationManager is only obtained inside the show
 * methods, so the cancel methods do nothing until one of them has run. NotificationView is
 * overwritten by both the security and the ongoing builders.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using AndroidX.Core.App;
using DraleTix.Resources;
using Newtonsoft.Json.Linq;
using Plugin.CurrentActivity;
using Xamarin.Essentials;

public class NotificationHelper : IPairingSession
{
    /// <summary>
    /// View ids inside the inflated layouts; the same id is reused across the different layout
    /// resources below.
    /// </summary>
    private const int AppNameTextId = 2131296339;

    private const int TitleTextId = 2131296732;

    private const int MessageTextId = 2131296715;

    private const int StatusIconId = 2131296491;

    private const int ToggleButtonId = 2131296341;

    private const int ActionTextId = 2131296366;

    private const int ContentContainerId = 2131296513;

    private const int SmallIconId = 2131558401;

    private readonly SettingsProvider configLoader;

    /// <summary>
    /// Custom settings read once in the constructor; only "application_name" is taken from them.
    /// </summary>
    private readonly JObject configuration;

    private string appName;

    /// <summary>
    /// Channel used only by the ongoing notification; the other show methods take their channel
    /// from the caller.
    /// </summary>
    private static readonly string ChannelId;

    private NotificationManagerCompat notificationManager;

    /// <summary>
    /// Holds the most recently built layout from ShowSecurityNotification or
    /// CreateOngoingNotification, replaced on every call to either.
    /// </summary>
    public RemoteViews NotificationView;

    /// <summary>
    /// Gives each device id a stable notification id, so repeated posts for one device replace its
    /// notification rather than stacking.
    /// </summary>
    private KeyIdMap notificationIdStore = new KeyIdMap();

    static NotificationHelper()
    {
        ChannelId = "symeria";
    }

    /// <summary>
    /// Waits synchronously on the settings task via Result, so construction does not finish until
    /// the settings are loaded.
    /// </summary>
    public NotificationHelper()
    {
        configLoader = new SettingsProvider();
        configuration = configLoader.GetCustomSettings().Result;
        appName = configuration.Value<string>("application_name");
    }

    /// <summary>
    /// Skipped when no show method has run yet. GetOrAddId is called even here, so cancelling an
    /// unknown device still registers an id for it.
    /// </summary>
    public void CancelNotification(string deviceId)
    {
        if (notificationManager != null)
        {
            int notificationId = notificationIdStore.GetOrAddId(deviceId);
            notificationManager.Cancel(notificationId);
        }
    }

    public void CancelAllNotifications()
    {
        if (notificationManager != null)
        {
            notificationManager.CancelAll();
        }
    }

    /// <summary>
    /// Posts a single-line notification whose text is "appName • message", with the id taken from
    /// deviceId, so a new message for the same device replaces the old one.
    /// </summary>
    public void ShowNotification(string message, string deviceId, string channelId)
    {
        Context context = Android.App.Application.Context;

        RemoteViews notificationLayout = new RemoteViews(context.PackageName, 2131492977);

        // For the listed manufacturers in night mode, the app-name text gets a fixed light colour;
        // for other manufacturers the layout keeps its default colours.
        if (DeviceInfo.Manufacturer == "OnePlus" || DeviceInfo.Manufacturer == "samsung" || DeviceInfo.Manufacturer == "Xiaomi" || DeviceInfo.Manufacturer == "HMD Global")
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.Froyo)
            {
                return;
            }

            if ((CrossCurrentActivity.Current.AppContext.Resources.Configuration.UiMode & UiMode.NightMask) == UiMode.NightYes)
            {
                notificationLayout.SetTextColor(AppNameTextId, Color.ParseColor("#d1d2d4"));
            }
        }

        notificationLayout.SetTextViewText(AppNameTextId, this.appName + " • " + message);

        NotificationCompat.Builder builder = new NotificationCompat.Builder(context, channelId).SetSmallIcon(SmallIconId).SetPriority(NotificationCompat.PriorityHigh).SetContent(notificationLayout);

        // The manager is cached here so that the cancel methods can use it later.
        this.notificationManager = NotificationManagerCompat.From(context);
        int notificationId = this.notificationIdStore.GetOrAddId(deviceId);
        this.notificationManager.Notify(notificationId, builder.Build());
    }

    /// <summary>
    /// securityLevel 3 makes a tap open MainActivity and auto-dismiss the notification; any other
    /// level wires a click on the content container to NotificationService instead. Both intents
    /// carry the same notificationId, deviceID, title and securityLevel extras.
    /// </summary>
    public void ShowSecurityNotification(string title, string message, string deviceId, int securityLevel, string channelId)
    {
        Context context = Android.App.Application.Context;
        // notificationId also serves as the PendingIntent request code, so each device gets its
        // own PendingIntent instead of overwriting another device's extras.
        int notificationId = this.notificationIdStore.GetOrAddId(deviceId);

        Intent serviceIntent = new Intent(context, typeof(NotificationService));
        serviceIntent.AddFlags(ActivityFlags.FromBackground);
        serviceIntent.PutExtra("notificationId", notificationId);
        serviceIntent.PutExtra("deviceID", deviceId);
        serviceIntent.PutExtra("title", title);
        serviceIntent.PutExtra("securityLevel", securityLevel);

        // OneShot lets the intent fire only once; API 31 and later also require an explicit
        // mutability flag, so Immutable is added there.
        PendingIntentFlags flags = (Build.VERSION.SdkInt >= BuildVersionCodes.S)
            ? PendingIntentFlags.OneShot | PendingIntentFlags.Immutable
            : PendingIntentFlags.OneShot;
        PendingIntent servicePendingIntent = PendingIntent.GetService(context, notificationId, serviceIntent, flags);

        // The paddings stay 0 below API 24, where the older layout is used and no padding is
        // applied.
        int contentTopPadding = 0;
        int contentBottomPadding = 0;
        int textBottomPadding = 0;
        int textStartPadding = 0;

        if (Build.VERSION.SdkInt < BuildVersionCodes.N)
        {
            this.NotificationView = new RemoteViews(context.PackageName, 2131492980);
        }
        else
        {
            // From API 31 one of two layouts is chosen by manufacturer; API 24 to 30 use a single
            // shared layout.
            int layoutId = 2131492961;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.S)
            {
                layoutId = (DeviceInfo.Manufacturer == "samsung") ? 2131492979 : 2131492978;
            }

            this.NotificationView = new RemoteViews(context.PackageName, layoutId);
            this.NotificationView.SetTextViewText(AppNameTextId, this.appName);

            // Paddings scale with screen height in pixels. For a height of 2400 this gives top 36,
            // bottom 60, text bottom 24 and text start 43 (43.2 rounded).
            contentTopPadding = System.Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Height * 0.015);
            contentBottomPadding = System.Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Height * 0.025);
            textBottomPadding = System.Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Height * 0.01);
            textStartPadding = System.Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Height * 0.018);

            // Wide screens drop the content bottom padding and halve the text bottom padding; for
            // a height of 2400 that padding becomes 12.
            if (DeviceDisplay.MainDisplayInfo.Width >= 1440d)
            {
                contentBottomPadding = 0;
                textBottomPadding = System.Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Height * 0.005);
                this.NotificationView.SetViewPadding(2131296511, 0, 0, 0, 60);
            }

            // Replaces the height-based values, and also any wide-screen changes made above. It
            // applies its own text padding to a separate view and uses white text in night mode.
            if (DeviceInfo.Manufacturer == "Xiaomi")
            {
                contentTopPadding = 0;
                contentBottomPadding = 0;
                textBottomPadding = System.Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Height * 0.005);
                textStartPadding = System.Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Height * 0.008);
                this.NotificationView.SetViewPadding(2131296512, textStartPadding, 0, 0, textBottomPadding);

                if (Build.VERSION.SdkInt >= BuildVersionCodes.Froyo && (CrossCurrentActivity.Current.AppContext.Resources.Configuration.UiMode & UiMode.NightMask) == UiMode.NightYes)
                {
                    this.NotificationView.SetTextColor(AppNameTextId, Color.White);
                    this.NotificationView.SetTextColor(TitleTextId, Color.White);
                    this.NotificationView.SetTextColor(MessageTextId, Color.White);
                }
            }

            if (DeviceInfo.Manufacturer == "OnePlus" || DeviceInfo.Manufacturer == "samsung" || DeviceInfo.Manufacturer == "HMD Global")
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Froyo && (CrossCurrentActivity.Current.AppContext.Resources.Configuration.UiMode & UiMode.NightMask) == UiMode.NightYes)
                {
                    this.NotificationView.SetTextColor(AppNameTextId, Color.ParseColor("#d1d2d4"));
                    this.NotificationView.SetTextColor(TitleTextId, Color.ParseColor("#feffff"));
                    this.NotificationView.SetTextColor(MessageTextId, Color.ParseColor("#d1d2d4"));
                }
            }

            // Skipped for the samsung API 31+ layout, which keeps its built-in padding. Every
            // other layout gets the padding values worked out above.
            if (!(DeviceInfo.Manufacturer == "samsung" && Build.VERSION.SdkInt >= BuildVersionCodes.S))
            {
                this.NotificationView.SetViewPadding(ContentContainerId, 0, contentTopPadding, 0, contentBottomPadding);
                this.NotificationView.SetViewPadding(2131296510, textStartPadding, 0, 0, textBottomPadding);
            }
        }

        this.NotificationView.SetTextViewText(TitleTextId, title);
        this.NotificationView.SetTextViewText(MessageTextId, message);

        // SetColor receives the raw integer as a colour value, not a resolved resource colour.
        NotificationCompat.Builder builder = new NotificationCompat.Builder(context, channelId).SetSmallIcon(SmallIconId).SetColor(2131099762);

        if (securityLevel == 3)
        {
            Intent activityIntent = new Intent(context, typeof(MainActivity));
            activityIntent.AddFlags(ActivityFlags.FromBackground);
            activityIntent.PutExtra("notificationId", notificationId);
            activityIntent.PutExtra("deviceID", deviceId);
            activityIntent.PutExtra("title", title);
            activityIntent.PutExtra("securityLevel", securityLevel);
            activityIntent.PutExtra("isSL3notification", "true");
            PendingIntent contentIntent = PendingIntent.GetActivity(context, notificationId, activityIntent, flags);

            // The default status icon is set first and then replaced with the night variant when
            // night mode is on.
            UiMode nightMode = CrossCurrentActivity.Current.AppContext.Resources.Configuration.UiMode & UiMode.NightMask;
            this.NotificationView.SetImageViewResource(StatusIconId, 2131558406);

            if (Build.VERSION.SdkInt >= BuildVersionCodes.Froyo && nightMode == UiMode.NightYes)
            {
                this.NotificationView.SetImageViewResource(StatusIconId, 2131558407);
            }

            builder.SetContentIntent(contentIntent).SetAutoCancel(true);
        }
        else
        {
            // At other security levels, only the night-mode icon is set; in day mode the layout's
            // own icon stays.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Froyo && (CrossCurrentActivity.Current.AppContext.Resources.Configuration.UiMode & UiMode.NightMask) == UiMode.NightYes)
            {
                this.NotificationView.SetImageViewResource(StatusIconId, 2131558405);
            }

            this.NotificationView.SetOnClickPendingIntent(ContentContainerId, servicePendingIntent);
        }

        builder.SetContent(this.NotificationView);

        // Public visibility lets the whole notification show on the lock screen; it is applied
        // only on API 21 and later.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
        {
            builder.SetVisibility(NotificationCompat.VisibilityPublic);
        }

        this.notificationManager = NotificationManagerCompat.From(context);
        this.notificationManager.Notify(notificationId, builder.Build());
    }

    /// <summary>
    /// Scans the currently posted notifications for a matching id. It returns false when the system
    /// service or the array is null.
    /// </summary>
    private bool IsNotificationActive(int notificationId)
    {
        Android.App.NotificationManager manager = (Android.App.NotificationManager)Android.App.Application.Context.GetSystemService(Context.NotificationService);

        Android.Service.Notification.StatusBarNotification[] notifications = (manager != null) ? manager.GetActiveNotifications() : null;

        if (notifications == null)
        {
            return false;
        }

        for (int i = 0; i < notifications.Length; i++)
        {
            if (notifications[i].Id == notificationId)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Each call flips ForegroundOtpService.IsActive. The layout is picked from the value before
    /// the flip, while the toggle icon below reads the value after it.
    /// </summary>
    public Android.App.Notification CreateOngoingNotification()
    {
        Context context = Android.App.Application.Context;

        Intent toggleIntent = new Intent(context, typeof(NotificationToggleService));
        toggleIntent.AddFlags(ActivityFlags.FromBackground);

        if (ForegroundOtpService.IsActive)
        {
            this.NotificationView = new RemoteViews(context.PackageName, 2131492982);
            ForegroundOtpService.IsActive = false;
        }
        else
        {
            this.NotificationView = new RemoteViews(context.PackageName, 2131492981);
            ForegroundOtpService.IsActive = true;
        }

        PendingIntentFlags flags = (Build.VERSION.SdkInt >= BuildVersionCodes.S)
            ? PendingIntentFlags.OneShot | PendingIntentFlags.Immutable
            : PendingIntentFlags.OneShot;

        // Both service intents use request code 0. They target different services, so they don't
        // replace each other.
        PendingIntent togglePendingIntent = PendingIntent.GetService(context, 0, toggleIntent, flags);
        this.NotificationView.SetOnClickPendingIntent(ToggleButtonId, togglePendingIntent);

        Intent actionIntent = new Intent(context, typeof(NotificationActionService));
        PendingIntent actionPendingIntent = PendingIntent.GetService(context, 0, actionIntent, flags);
        this.NotificationView.SetOnClickPendingIntent(ActionTextId, actionPendingIntent);

        // The listed manufacturers get adjusted padding (first branch only) and, in night mode,
        // light app-name text plus a toggle icon matching the new state. Other manufacturers keep
        // the layout defaults.
        if (DeviceInfo.Manufacturer == "Xiaomi")
        {
            int startPadding = System.Convert.ToInt32(DeviceDisplay.MainDisplayInfo.Height * 0.005);
            this.NotificationView.SetViewPadding(ContentContainerId, startPadding, 0, 0, 0);

            if ((CrossCurrentActivity.Current.AppContext.Resources.Configuration.UiMode & UiMode.NightMask) == UiMode.NightYes)
            {
                this.NotificationView.SetTextColor(AppNameTextId, Color.ParseColor("#feffff"));

                if (ForegroundOtpService.IsActive)
                {
                    this.NotificationView.SetImageViewResource(ToggleButtonId, 2131230896);
                }
                else
                {
                    this.NotificationView.SetImageViewResource(ToggleButtonId, 2131230898);
                }
            }
        }
        else if (DeviceInfo.Manufacturer == "OnePlus" || DeviceInfo.Manufacturer == "samsung" || DeviceInfo.Manufacturer == "HMD Global")
        {
            if ((CrossCurrentActivity.Current.AppContext.Resources.Configuration.UiMode & UiMode.NightMask) == UiMode.NightYes)
            {
                this.NotificationView.SetTextColor(AppNameTextId, Color.ParseColor("#feffff"));

                if (ForegroundOtpService.IsActive)
                {
                    this.NotificationView.SetImageViewResource(ToggleButtonId, 2131230896);
                }
                else
                {
                    this.NotificationView.SetImageViewResource(ToggleButtonId, 2131230898);
                    // Only this branch, and only when the state has just turned inactive, replaces
                    // the action text.
                    this.NotificationView.SetTextViewText(ActionTextId, Strings.ActionButtonText());
                }
            }
        }

        this.NotificationView.SetTextViewText(AppNameTextId, this.appName + " • " + Strings.OngoingStatusText());

        // SetOngoing keeps the notification from being swiped away. Tapping its body launches the
        // app through CreateLaunchPendingIntent.
        return new NotificationCompat.Builder(context, ChannelId).SetSmallIcon(SmallIconId).SetContentIntent(this.CreateLaunchPendingIntent(context)).SetOngoing(true).SetPriority(NotificationCompat.PriorityHigh).SetContent(this.NotificationView).Build();
    }

    /// <summary>
    /// Uses the package's launcher intent with request code 0 and Immutable, so every call yields
    /// an equivalent PendingIntent.
    /// </summary>
    private PendingIntent CreateLaunchPendingIntent(Context context)
    {
        Intent launchIntentForPackage = context.PackageManager.GetLaunchIntentForPackage(Android.App.Application.Context.PackageName);
        return PendingIntent.GetActivity(context, 0, launchIntentForPackage, PendingIntentFlags.Immutable);
    }
}
