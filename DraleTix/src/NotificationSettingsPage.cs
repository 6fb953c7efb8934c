/*
 * Builds the blocklist page in code as a stack holding only the shared header bar. Its colors come
 * from keys in the app's resource dictionary, which must exist, or the indexer throws
 * KeyNotFoundException.
 */
using DraleTix.Resources;
using DraleTix.Templates;
using Xamarin.Forms;

/// <summary>
/// The blocklist page opened from the settings page.
/// </summary>
public class NotificationSettingsPage : ContentPage
{
    public NotificationSettingsPage()
    {
        Title = Strings.blocklist;
        BackgroundColor = (Color)Application.Current.Resources["settings_page_background_color"];
        Content = new StackLayout
        {
            Children =
            {
                new SettingsHeader
                {
                    // NavigationIconBack makes a tap pop this page, and the back image replaces
                    // the default menu icon; the two are set together.
                    Title = Strings.blocklist,
                    TitleBackgroundColor = (Color)Application.Current.Resources["settings_page_title_bar_background_color"],
                    TitleTextColor = (Color)Application.Current.Resources["settings_page_title_bar_text_color"],
                    NavigationIcon = ImageSource.FromFile("navigation_back.svg"),
                    NavigationIconBack = true
                }
            }
        };
    }
}
