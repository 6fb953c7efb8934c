/*
 * Settings screen that fills a language picker and two tappable option lists when the "settings"
 * visibility flag is true. Picking a language sets the thread culture, stores the choice in
 * preferences, rebuilds the app shell and navigates back to the settings route. List taps either
 * open device settings pages through DependencyService or push the block list page. OnAppearing
 * enables the picker and subscribes to OTP events, and OnDisappearing reverses both; the picker
 * handler acts only while the picker is enabled.
 */
using DraleTix.Resources;

using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using System.Threading;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraleTix.Views;

public partial class SettingsPage : ContentPage
{
    private readonly JObject contentData;

    private OtpSubscriber otpSubscriber = new OtpSubscriber();

    // Permission menu option's indexes
    private static int notificationsIndex = 0;

    /// <summary>
    /// Shares index 0 with notificationsIndex because each list numbers its items on its own; these
    /// values must match the item order of the arrays built in the constructor.
    /// </summary>
    private static int backgroundPermissionIndex = 0;

    private static int blockListIndex = 1;

    private static int batteryIndex = 1;

    public SettingsPage()
    {
        InitializeComponent();

        SettingsProvider settingsProvider = new SettingsProvider();
        // Result blocks the constructor until both settings tasks finish.
        JObject visibilityContentData = settingsProvider.GetSidemenuPagesVisibility().Result;

        contentData = settingsProvider.GetCustomSettings().Result;

        // When the flag is false, the picker and lists are left empty and BindingContext is never
        // set.
        if (visibilityContentData.Value<bool>("settings"))
        {
            languagePicker.Items.Add(Strings.language_fi);
            languagePicker.Items.Add(Strings.language_en);

            // Exact neutral culture names are checked first; otherwise a "fi-FI" UI culture still
            // selects Finnish, and anything else, e.g. "sv-SE", falls back to English.
            if (CultureInfo.CurrentCulture.Name.Equals("en"))
            {
                languagePicker.SelectedItem = Strings.language_en;
            }
            else if (CultureInfo.CurrentCulture.Name.Equals("fi"))
            {
                languagePicker.SelectedItem = Strings.language_fi;
            }
            else if (CultureInfo.CurrentUICulture.Name.Equals("fi-FI"))
            {
                languagePicker.SelectedItem = Strings.language_fi;
            }
            else
            {
                languagePicker.SelectedItem = Strings.language_en;
            }

            BindingContext = this;

            notifictionsListview.ItemsSource = new string[] {
                                                                    Strings.settings_notification_item_manage,
                                                                    Strings.blocklist
                                                                 };

            // On iOS the permissions list and its header are hidden and get no items.
            if (Device.RuntimePlatform == global::Xamarin.Forms.Device.iOS)
            {
                permissionsListview.IsVisible = false;
                permissionsListHeader.IsVisible = false;
            }
            else
            {
                permissionsListview.ItemsSource = new string[] {
                                                                    Strings.settings_permissions_item_manage,
                                                                    Strings.battery_optimization
                                                                   };
            }
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        Console.WriteLine("SettingsPage - OnAppearing()");
        bool icons = contentData.Value<bool>("status_bar_icons_dark");

        DependencyService.Get<ILogSink>().SetStatusBarIconsDark(icons);
        DependencyService.Get<ILogSink>().SetStatusBarColor("settings_page_status_bar_background_color");

        DependencyService.Get<ILogSink>().SetNavigationBarColor("settings_page_navigation_bar_background_color");

        // Bluetooth state is read on each appearance, so the title icon matches the state when the
        // page is shown.
        if (BluetoothHelper.GetInstance().IsBluetoothOn())
        {
            titleTemplate.BLEIcon = "bluetooth_on.svg";
        }
        else
        {
            titleTemplate.BLEIcon = "bluetooth_off.svg";
        }

        languagePicker.IsEnabled = true;

        otpSubscriber.SubscribeToOtp(this, Application.Current.MainPage);
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        languagePicker.IsEnabled = false;
        otpSubscriber.UnsubscribeFromOtp(this);
    }

    private void Picker_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Selection changes while the page is not showing are ignored.
        if (!languagePicker.IsEnabled)
        {
            return;
        }

        if (languagePicker.SelectedItem != null)
        {
            String languagePref;
            // Any item other than the Finnish label maps to "en".
            if (languagePicker.SelectedItem.ToString() == Strings.language_fi)
            {
                languagePref = "fi";
            }
            else
            {
                languagePref = "en";
            }

            // Both culture and UI culture are set so formatting and resource lookups use the
            // chosen language on this thread.
            CultureInfo ci = new CultureInfo(languagePref);
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;

            Preferences.Set(StateKeys.Language, languagePref);
        }

        // A new AppShell replaces the main page so its pages are built again under the new
        // culture; this runs even when no item is selected. GoToAsync with the absolute
        // "///settings" route then returns to this screen.
        Application.Current.MainPage = new AppShell();
        Shell.Current.GoToAsync("///settings");
    }

    private void notificationsListview_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        Console.WriteLine(e.ItemIndex);
        ((ListView)sender).SelectedItem = null;

        // Tapping index 0 opens the system notification settings; index 1 pushes the block list
        // page.
        if (e.ItemIndex == notificationsIndex)
        {
            DependencyService.Get<IDeviceController>().OpenNotificationSettings();
            return;
        }

        if (e.ItemIndex == blockListIndex)
        {
            Navigation.PushAsync(new NotificationSettingsPage());
        }
    }

    private void permissionsListview_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        ((ListView)sender).SelectedItem = null;

        // Index 0 opens the app's system settings; index 1 opens battery settings.
        if (e.ItemIndex == backgroundPermissionIndex)
        {
            DependencyService.Get<IDeviceController>().OpenAppSettings();
            return;
        }

        if (e.ItemIndex == batteryIndex)
        {
            DependencyService.Get<IDeviceController>().OpenBatterySettings();
        }
    }
}
