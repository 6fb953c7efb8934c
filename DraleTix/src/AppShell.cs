using DraleTix.Resources;
using DraleTix.Views;
using Xamarin.Forms;

/// <summary>
/// The app's shell: onboarding first, then the mobile IDs, settings and about pages.
/// </summary>
public class AppShell : Shell
{
    public AppShell()
    {
        Items.Add(new ShellContent { Route = "onboarding", FlyoutItemIsVisible = false, ContentTemplate = new DataTemplate(typeof(OnboardingPage)) });
        Items.Add(new ShellContent { Route = "home", Title = Strings.sidemenu_home, ContentTemplate = new DataTemplate(typeof(HomePage)) });
        Items.Add(new ShellContent { Route = "settings", Title = Strings.settings, ContentTemplate = new DataTemplate(typeof(SettingsPage)) });
        Items.Add(new ShellContent { Route = "about", Title = Strings.sidemenu_about, ContentTemplate = new DataTemplate(typeof(AboutPage)) });
    }
}
