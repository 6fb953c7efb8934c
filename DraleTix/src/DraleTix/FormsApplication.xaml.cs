using System.Globalization;
using System.Threading;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DraleTix
{
    public partial class FormsApplication : Application
    {
        public FormsApplication()
        {
            InitializeComponent();

            DependencyService.Register<IIdentityService, IdentityService>();
            DependencyService.Register<IRepository<KeyRecord>, KeyRepository>();

            // The language chosen on the settings page applies from the next start on.
            string language = Preferences.Get(StateKeys.Language, null);
            if (language != null)
            {
                CultureInfo culture = new CultureInfo(language);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }

            MainPage = new AppShell();
        }

        protected override void OnStart()
        {
            AcknowledgePendingNotification();
        }

        protected override void OnResume()
        {
            AcknowledgePendingNotification();
        }

        /// <summary>
        /// A tapped security-level-3 notification leaves its device id and title behind; it is acknowledged only
        /// after a fingerprint authentication succeeds, and forgotten either way.
        /// </summary>
        private async void AcknowledgePendingNotification()
        {
            string deviceId = Preferences.Get(StateKeys.Authenticate, null);
            if (deviceId == null)
            {
                return;
            }

            string title = Preferences.Get(StateKeys.Title, "");
            if (await new FingerprintAuthenticator().AuthenticateAsync(title))
            {
                MessagingCenter.Send(deviceId, BleMessages.NotificationClicked);
                DependencyService.Get<IPairingSession>().CancelNotification(deviceId);
            }

            Preferences.Remove(StateKeys.Authenticate);
            Preferences.Remove(StateKeys.Title);
        }
    }
}
