/*
 * Fills the about page's read-only values once, in the constructor, from the custom settings
 * JObject and the assembly version. Nothing changes afterwards, so the class raises no change
 * notification.
 */
using System.Windows.Input;
using DraleTix.Resources;
using Newtonsoft.Json.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraleTix.ViewModels
{
    /// <summary>
    /// The about page's values: the configured name, contact details, logo and web address, and the app's version.
    /// </summary>
    public class AboutViewModel
    {
        public AboutViewModel()
        {
            // Result blocks the constructing thread until the settings are loaded; a failure
            // surfaces as an AggregateException.
            JObject settings = new SettingsProvider().GetCustomSettings().Result;
            Title = Strings.sidemenu_about;
            ApplicationName = settings.Value<string>("application_name");
            AppVersion = typeof(AboutViewModel).Assembly.GetName().Version.ToString(3);
            ContactDetails = settings.Value<string>("contact_details");
            CompanyLogoSource = ImageSource.FromFile(settings.Value<string>("company_logo"));
            string webAddress = settings.Value<string>("web_address");
            // The address is captured once, here; a missing web_address key gives null.
            OpenWebCommand = new Command(async () => await Launcher.OpenAsync(webAddress));
        }

        public string Title { get; }

        public string ApplicationName { get; }

        public string AppVersion { get; }

        public string ContactDetails { get; }

        public ImageSource CompanyLogoSource { get; }

        public ICommand OpenWebCommand { get; }
    }
}
