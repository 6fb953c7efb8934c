/*
 * Configures the about page each time it is shown. The constructor blocks until custom settings
 * load. OnAppearing then uses them to colour the system bars, picks a Bluetooth icon for the
 * title, and starts an OTP subscription, which OnDisappearing ends.
 */
using Xamarin.Forms;
using Newtonsoft.Json.Linq;

namespace DraleTix.Views
{
    public partial class AboutPage : ContentPage
    {
        private readonly SettingsProvider _settingsProvider;
        private readonly JObject _customSettings;
        private readonly OtpSubscriber _otpSubscriber = new OtpSubscriber();

        public AboutPage()
        {
            InitializeComponent();

            _settingsProvider = new SettingsProvider();
            // Waits for the settings here so that _customSettings is filled before OnAppearing first
            // reads it.
            _customSettings = _settingsProvider.GetCustomSettings().Result;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            var isStatusBarIconsDark = _customSettings.Value<bool>("status_bar_icons_dark");
            DependencyService.Get<ILogSink>().SetStatusBarIconsDark(isStatusBarIconsDark);
            DependencyService.Get<ILogSink>().SetStatusBarColor("about_page_status_bar_background_color");
            DependencyService.Get<ILogSink>().SetNavigationBarColor("about_page_navigation_bar_background_color");

            // The icon is chosen only when the page appears, so it shows the Bluetooth state at
            // that moment.
            if (BluetoothHelper.GetInstance().IsBluetoothOn())
            {
                titleTemplate.BLEIcon = "bluetooth_on.svg";
            }
            else
            {
                titleTemplate.BLEIcon = "bluetooth_off.svg";
            }

            // This is paired with the unsubscribe in OnDisappearing, so OTP handling for this page
            // runs only while it is visible.
            _otpSubscriber.SubscribeToOtp(this, Application.Current.MainPage);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            _otpSubscriber.UnsubscribeFromOtp(this);
        }
    }
}
