/*
 * Drives an onboarding screen that asks for camera, location-while-in-use and microphone
 * permissions and opens the home page once all three are granted. The constructor loads custom
 * settings, which supply the toolbar title and status bar styling. RunAsync either only checks the
 * three permissions or requests them, depending on isInitialized. When any permission is still
 * missing, the page rebuilds itself through InitializeComponent. OtpSubscriber is subscribed on
 * each appearance and unsubscribed on each disappearance, so the two calls stay paired.
 */
using Newtonsoft.Json.Linq;
using Plugin.Permissions.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraleTix.Views
{
    public partial class OnboardingPage : ContentPage
    {
        private OtpSubscriber           otpSubscriber = new OtpSubscriber();
        private readonly IPermissions   permissions;
        private bool                    isInitialized;
        private readonly SettingsProvider configService;
        private readonly JObject        onboardingConfig;
        private Frame                   headerFrame;
        private Label                   titleLabel;
        private Label                   subtitleLabel;
        private CarouselView            onboardingCarousel;
        private StackLayout             contentLayout;
        private IndicatorView           pageIndicator;

        public OnboardingPage()
        {
            InitializeComponent();
            // Two specific device model identifiers get 20-unit horizontal padding on the content
            // layout.
            if (DeviceInfo.Model == "iPhone6,2" || DeviceInfo.Model == "iPhone8,4")
            {
                contentLayout.Padding = new Thickness(20, 0, 20, 0);
            }
            configService = new SettingsProvider();
            // Waits for the settings before continuing, because the title below and OnAppearing
            // both read values from this object.
            onboardingConfig = configService.GetCustomSettings().Result;
            // The title is the configured application name followed by the localized toolbar title
            // suffix.
            titleLabel.Text = onboardingConfig.Value<string>("application_name") + DraleTix.Resources.Strings.ob_toolbar_title;
            permissions = Plugin.Permissions.CrossPermissions.Current;
        }

        public async void RunAsync()
        {
            bool cameraGranted;
            bool locationGranted;
            bool microphoneGranted;
            // When isInitialized is true, the three permissions are requested in turn; otherwise
            // their current status is only checked and nothing is requested.
            if (isInitialized)
            {
                var cameraResults = await permissions.RequestPermissionsAsync(Permission.Camera);
                var locationResults = await permissions.RequestPermissionsAsync(Permission.LocationWhenInUse);
                var microphoneResults = await permissions.RequestPermissionsAsync(Permission.Microphone);
                cameraGranted = (cameraResults[Permission.Camera] == PermissionStatus.Granted);
                locationGranted = (locationResults[Permission.LocationWhenInUse] == PermissionStatus.Granted);
                microphoneGranted = (microphoneResults[Permission.Microphone] == PermissionStatus.Granted);
                if (cameraGranted && locationGranted && microphoneGranted)
                {
                    // All three permissions must be granted before the home page is pushed
                    // modally; denying any one of them keeps the user on onboarding.
                    await Navigation.PushModalAsync(new HomePage());
                }
                else if (!cameraGranted || !locationGranted || !microphoneGranted)
                {
                    // Clears the flag so that the next RunAsync call only checks status, then
                    // rebuilds the page.
                    isInitialized = false;
                    InitializeComponent();
                }
                return;
            }
            var cameraStatus = await permissions.CheckPermissionStatusAsync(Permission.Camera);
            var locationStatus = await permissions.CheckPermissionStatusAsync(Permission.LocationWhenInUse);
            var microphoneStatus = await permissions.CheckPermissionStatusAsync(Permission.Microphone);
            cameraGranted = (cameraStatus == PermissionStatus.Granted);
            locationGranted = (locationStatus == PermissionStatus.Granted);
            microphoneGranted = (microphoneStatus == PermissionStatus.Granted);
            if (!cameraGranted || !locationGranted || !microphoneGranted)
            {
                // Rebuilds the page when any permission is still missing after the check.
                InitializeComponent();
            }
        }

        /// <summary>
        /// Builds the page anew on a fresh name scope, and listens for its last slide.
        /// </summary>
        private void InitializeComponent()
        {
            SetValue(Xamarin.Forms.Internals.NameScope.NameScopeProperty, new Xamarin.Forms.Internals.NameScope());
            BuildLayout();
            ((OnboardingViewModel)BindingContext).LastOnboardingViewAppearing += OnLastOnboardingViewAppearing;
        }

        private void OnLocationButtonClicked(object sender, System.EventArgs e)
        {
            // Starts the permission flow without awaiting it, because an async void method can't
            // be awaited.
            RunAsync();
        }

        private void OnNotificationButtonClicked(object sender, System.EventArgs e)
        {
            DependencyService.Get<IDeviceController>(DependencyFetchTarget.GlobalInstance).OpenNotificationSettings();
        }

        private void OnBatteryButtonClicked(object sender, System.EventArgs e)
        {
            DependencyService.Get<IDeviceController>(DependencyFetchTarget.GlobalInstance).OpenBatterySettings();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A missing key is read as the default for bool, so the status bar icons are not set
            // dark.
            var value = onboardingConfig.Value<bool>("onboarding_status_bar_icons_dark");
            DependencyService.Get<ILogSink>(DependencyFetchTarget.GlobalInstance).SetStatusBarIconsDark(value);
            // The bar colors are passed as setting key names rather than as color values.
            DependencyService.Get<ILogSink>(DependencyFetchTarget.GlobalInstance).SetStatusBarColor("onboarding_status_bar_background_color");
            DependencyService.Get<ILogSink>(DependencyFetchTarget.GlobalInstance).SetNavigationBarColor("onboarding_navigation_bar_background_color");
            // Pairs with UnsubscribeFromOtp in OnDisappearing, so the subscription lasts only
            // while the page is shown.
            otpSubscriber.SubscribeToOtp(this, Application.Current.MainPage);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            otpSubscriber.UnsubscribeFromOtp(this);
        }
    }
}
