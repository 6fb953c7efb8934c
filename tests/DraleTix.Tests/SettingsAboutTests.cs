/*
 * Covers the settings and about pages. OpenSettings starts the app and navigates to "///settings".
 * Tests change the language picker, tap list rows by index through NotifyRowTapped, tap header
 * icons, and check the activities started, the pages shown, the stored preferences and the bar
 * colours.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using AndroidHost;
using DraleTix.Templates;
using DraleTix.ViewModels;
using DraleTix.Views;
using Xamarin.Forms;
using Xunit;

public class SettingsAboutTests
{
    static async Task<SettingsPage> OpenSettings()
    {
        TestApp.Start();
        await Shell.Current.GoToAsync("///settings");
        return Assert.IsType<SettingsPage>(Phone.CurrentPage);
    }

    /// <summary>
    /// The header's navigation icon is the first child of its Grid.
    /// </summary>
    static View NavigationIcon(SettingsHeader header) => ((Grid)header.Content).Children[0];

    [Fact]
    public async Task ChoosingFinnishLeavesANewShellOnSettingsInFinnish()
    {
        SettingsPage page = await OpenSettings();
        Shell shell = Shell.Current;

        // Picking "Suomi" replaces Shell.Current with a new shell that still shows settings, now
        // in Finnish, and stores "fi" under "Language".
        page.FindByName<Picker>("languagePicker").SelectedItem = "Suomi";

        SettingsPage shown = Assert.IsType<SettingsPage>(Phone.CurrentPage);
        Assert.NotSame(shell, Shell.Current);
        Assert.Equal("Asetukset", shown.Title);
        Assert.Equal("Hallitse ilmoituksia", ((string[])shown.FindByName<ListView>("notifictionsListview").ItemsSource)[0]);
        Assert.Equal("fi", Phone.Preferences["Language"]);
    }

    [Fact]
    public async Task TheFirstNotificationsRowOpensTheAppsNotificationSettings()
    {
        SettingsPage page = await OpenSettings();

        // Row 0 opens the app notification settings, with the package name in the APP_PACKAGE
        // extra.
        page.FindByName<ListView>("notifictionsListview").NotifyRowTapped(0, null);

        Intent started = Phone.StartedActivities.Last();
        Assert.Equal("android.settings.APP_NOTIFICATION_SETTINGS", started.Action);
        Assert.Equal(Phone.PackageName, started.GetStringExtra("android.provider.extra.APP_PACKAGE"));
    }

    [Fact]
    public async Task SettingsRowsOpenTheBlocklistAndThePermissionAndBatterySettings()
    {
        SettingsPage page = await OpenSettings();
        var permissions = page.FindByName<ListView>("permissionsListview");

        // Permissions row 0 opens the app details settings for a "package:" uri, and row 1 opens
        // battery optimisation settings.
        permissions.NotifyRowTapped(0, null);
        Assert.Equal("android.settings.APPLICATION_DETAILS_SETTINGS", Phone.StartedActivities.Last().Action);
        Assert.Equal("package:" + Phone.PackageName, Phone.StartedActivities.Last().Data.ToString());
        permissions.NotifyRowTapped(1, null);
        Assert.Equal("android.settings.IGNORE_BATTERY_OPTIMIZATION_SETTINGS", Phone.StartedActivities.Last().Action);

        // Notifications row 1 pushes the blocklist page.
        page.FindByName<ListView>("notifictionsListview").NotifyRowTapped(1, null);
        NotificationSettingsPage blocklist = Assert.IsType<NotificationSettingsPage>(Phone.CurrentPage);
        Assert.Equal("Blocklist", blocklist.Title);

        // The header icon on the blocklist page goes back to the same settings page instance. The
        // header icon on settings opens the flyout instead.
        Phone.Tap(NavigationIcon((SettingsHeader)((StackLayout)blocklist.Content).Children[0]));
        Assert.Same(page, Phone.CurrentPage);
        Phone.Tap(NavigationIcon(page.FindByName<SettingsHeader>("titleTemplate")));
        Assert.True(Shell.Current.FlyoutIsPresented);
    }

    [Fact]
    public async Task SettingsShowsTheBarColoursAndTheBluetoothState()
    {
        TestApp.Start();
        // Bluetooth is turned off before navigating, so the header picks the bluetooth_off icon
        // when the page appears.
        Phone.BluetoothOn = false;
        await Shell.Current.GoToAsync("///settings");
        var page = (SettingsPage)Phone.CurrentPage;

        Assert.Equal("#FF142C46", Phone.StatusBarColor.ToString());
        Assert.Equal("#FFFFFFFF", Phone.NavigationBarColor.ToString());
        // The light status bar flag is expected, together with the status and navigation bar
        // colours above.
        Assert.Equal((Android.Views.StatusBarVisibility)Android.Views.SystemUiFlags.LightStatusBar, Phone.SystemUiVisibility);
        Assert.Equal("bluetooth_off.svg", ((FileImageSource)page.FindByName<SettingsHeader>("titleTemplate").BLEIcon).File);
    }

    [Fact]
    public async Task TheSavedLanguageAppliesAtTheNextStart()
    {
        SettingsPage page = await OpenSettings();
        page.FindByName<Picker>("languagePicker").SelectedItem = "Suomi";
        // After the activity finishes, the thread's UI culture is forced back to English. A
        // Finnish first page after the relaunch then shows that the saved "Language" preference
        // sets the language, not the thread culture.
        Phone.Finish(Phone.CurrentActivity);
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");

        Phone.StartActivity(Phone.LauncherIntent());

        Assert.Equal("Tervetuloa", Phone.CurrentPage.Title);
    }

    [Fact]
    public async Task AboutShowsTheConfiguredNameAndLearnMoreOpensTheAddress()
    {
        TestApp.Start();
        await Shell.Current.GoToAsync("///about");
        AboutPage page = Assert.IsType<AboutPage>(Phone.CurrentPage);
        var model = (AboutViewModel)page.BindingContext;

        ((IButtonController)page.FindByName<Button>("btRegisterResult")).SendClicked();

        // The button opens the configured address exactly once. The name and version come from the
        // about view model.
        Assert.Equal("DraleTix", model.ApplicationName);
        Assert.Equal("1.0.0", model.AppVersion);
        Assert.Equal("About", page.Title);
        Assert.Equal("https://service.example/", Phone.OpenedUris.Single());
        Assert.Equal("#FF142C46", Phone.StatusBarColor.ToString());
        Assert.Equal("bluetooth_on.svg", ((FileImageSource)page.FindByName<SettingsHeader>("titleTemplate").BLEIcon).File);
    }
}
