/*
 * Starts the shared Forms app on Android and wires up platform services. It registers the
 * dependency implementations, initialises the plugins, creates the notification channel, loads the
 * app, starts the SMS receiver service and registers four broadcast receivers for connection
 * events. The serviceToStart field is then pointed at the foreground OTP service, which later
 * start and stop messages from MessagingCenter control. OnNewIntent copies details of a tapped
 * notification into Preferences. OnDestroy undoes the registrations and subscriptions and sets a
 * flag for the next launch.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using DraleTix;
using DraleTix.Droid;
using FFImageLoading.Forms.Platform;
using Plugin.CurrentActivity;
using Plugin.Fingerprint;
using Xamarin.Essentials;
using Xamarin.Forms;


[Activity(Label = "@string/ApplicationName", Icon = "@mipmap/icon", Theme = "@style/MainTheme", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait,
    ConfigurationChanges = (ConfigChanges.ScreenSize | ConfigChanges.Orientation))]
public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
{
    /// <summary>
    /// The receivers are kept in fields so that OnDestroy unregisters the same instances that
    /// OnCreate registered.
    /// </summary>
    ConnectionSuccessReceiver mSymeriaMobileConnectedReceiver;
    ConnectionTimeoutReceiver mSymeriaMobileConnectTimeoutReceiver;
    DisconnectedReceiver mSymeriaMobileDisconnectReceiver;
    ConnectStartedReceiver mSymeriaConnectStartReceiver;

    /// <summary>
    /// Notifications must use this id to be posted into the channel that createNotificationChannel
    /// creates.
    /// </summary>
    static readonly string CHANNEL_ID = "symeria";
    /// <summary>
    /// The start and stop wrappers act on whatever intent this holds; after OnCreate it targets
    /// ForegroundOtpService, not the SMS receiver started earlier.
    /// </summary>
    Intent serviceToStart;
    protected override void OnCreate(Bundle savedInstanceState)
    {
        CachedImageRenderer.Init(true);
        DependencyService.Register<ILogSink, StatusBarHelper>();
        DependencyService.Register<IStatusReporter, SmsRetrieverHelper>();
        DependencyService.Register<IPairingSession, NotificationHelper>();
        DependencyService.Register<IDeviceController, DeviceController>();

        // The resolver returns this activity, so fingerprint prompts attach to it.
        Plugin.Fingerprint.CrossFingerprint.SetCurrentActivityResolver(() => this);

        base.OnCreate(savedInstanceState);
        CrossCurrentActivity.Current.Init(this, savedInstanceState);
        createNotificationChannel();

        Xamarin.Essentials.Platform.Init(this, savedInstanceState);
        new ToolkitInitializer().InitializeToolkit();
        // Forms.Init must run before LoadApplication, because constructing the app's pages needs
        // Forms to be initialised.
        Xamarin.Forms.Forms.Init(this, savedInstanceState);
        LoadApplication(new FormsApplication());

        // Bluetooth runtime permissions exist from API 31 (S) onward; the request is not awaited,
        // so startup continues while the dialog is shown.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.S)
        {
            Xamarin.Essentials.Permissions.RequestAsync<BluetoothPermissions>();
        }

        serviceToStart = new Intent(this, typeof(SmsReceiver));
        StartService(serviceToStart);

        mSymeriaMobileConnectedReceiver = new ConnectionSuccessReceiver();
        RegisterReceiver(mSymeriaMobileConnectedReceiver, new IntentFilter("fi.symeria.mobilecommunication.CONNECT_SUCCESSFUL"));

        mSymeriaMobileConnectTimeoutReceiver = new ConnectionTimeoutReceiver();
        RegisterReceiver(mSymeriaMobileConnectTimeoutReceiver, new IntentFilter("fi.symeria.mobilecommunication.CONNECT_TIMEOUT"));

        mSymeriaMobileDisconnectReceiver = new DisconnectedReceiver();
        RegisterReceiver(mSymeriaMobileDisconnectReceiver, new IntentFilter("fi.symeria.mobilecommunication.DISCONNECTED"));

        mSymeriaConnectStartReceiver = new ConnectStartedReceiver();
        RegisterReceiver(mSymeriaConnectStartReceiver, new IntentFilter("fi.symeria.mobilecommunication.CONNECT_STARTED"));

        serviceToStart = new Intent(this, typeof(ForegroundOtpService));
        // Sending the launch intent through OnNewIntent means a cold start from a tapped
        // notification is handled the same way as a tap while the app is running.
        OnNewIntent(Intent);
        connectServiceObserver();
    }

    /// <summary>
    /// A tapped security-level-3 notification is left for the app to authenticate, as NotificationService does.
    /// </summary>
    protected override void OnNewIntent(Intent intent)
    {
        base.OnNewIntent(intent);
        // A null intent gives null here, so the comparison is false; only the exact string "true"
        // passes.
        if (intent?.GetStringExtra("isSL3notification") == "true")
        {
            // The device id is stored under the Authenticate key and the title alongside it, for
            // the shared app to read.
            Preferences.Set(StateKeys.Authenticate, intent.GetStringExtra("deviceID"));
            Preferences.Set(StateKeys.Title, intent.GetStringExtra("title"));
        }
    }

    private void connectServiceObserver()
    {
        // The string payload is ignored; each message only starts or stops the service held in
        // serviceToStart.
        MessagingCenter.Subscribe<string>(this, BleMessages.StartBleService, (notUsed) => { startServiceWrapper(); });
        MessagingCenter.Subscribe<string>(this, BleMessages.StopBleService, (notUsed) => { stopServiceWrapper(); });
    }

    private void stopServiceWrapper(string extraDataStringValue = "")
    {
        StopService(serviceToStart);
    }

    private void startServiceWrapper(string extraDataStringValue = "")
    {
        // From API 26, StartForegroundService is needed for the service to run while the app is in
        // the background.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
        {
            StartForegroundService(serviceToStart);
        }
        else
        {
            StartService(serviceToStart);
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // UnregisterReceiver throws for a receiver that is not registered; the empty catch lets
        // shutdown carry on to stopping the service.
        try
        {
            UnregisterReceiver(mSymeriaMobileConnectedReceiver);
            UnregisterReceiver(mSymeriaMobileConnectTimeoutReceiver);
            UnregisterReceiver(mSymeriaMobileDisconnectReceiver);
            UnregisterReceiver(mSymeriaConnectStartReceiver);
        }
        catch (Exception) { }

        stopServiceWrapper();
        MessagingCenter.Unsubscribe<string>(this, BleMessages.StartBleService);
        MessagingCenter.Unsubscribe<string>(this, BleMessages.StopBleService);
        // Set on destroy so that the next launch is seen as a fresh open.
        Preferences.Set(StateKeys.AppJustOpened, true);
    }

    public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
    {
        // Each plugin gets the result so that its own pending permission request can complete.
        Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
    }

    /// <summary>
    /// async void is required by the override; the base handles the back press first, then the
    /// shell navigates to the absolute route home.
    /// </summary>
    public override async void OnBackPressed()
    {
        base.OnBackPressed();
        await Shell.Current.GoToAsync("///home");
    }

    private void createNotificationChannel()
    {
        // Notification channels exist only from API 26, so older versions return without creating
        // one.
        if (Build.VERSION.SdkInt < BuildVersionCodes.O)
        {
            return;
        }

        NotificationImportance importance = NotificationImportance.Default;
        var name = Resources.GetString(Resource.String.channel_name);
        var description = GetString(Resource.String.channel_description);
        var channel = new NotificationChannel(CHANNEL_ID, name, importance)
        {
            Description = description,
            LockscreenVisibility = NotificationVisibility.Public
        };

        // A null sound makes the channel silent.
        channel.SetSound(null, null);
        NotificationManager notificationManager = (NotificationManager)GetSystemService(NotificationService);
        notificationManager.CreateNotificationChannel(channel);
    }
}
