/*
 * Exposes the app's localized texts as static properties. Each property looks up its own key
 * through one shared ResourceManager, using the current UI culture at the moment of reading, so a
 * culture change shows on the next read. Lookups fall back along the culture chain to the neutral
 * resources, and a key with no entry yields null.
 */
using System.Globalization;
using System.Resources;

namespace DraleTix.Resources
{
    /// <summary>
    /// The app's texts from Strings.resx, or Strings.fi.resx when the UI culture is Finnish.
    /// </summary>
    public class Strings
    {
        /// <summary>
        /// The base name must equal the embedded resource's namespace-qualified name in this
        /// class's assembly; otherwise every lookup throws MissingManifestResourceException.
        /// </summary>
        static readonly ResourceManager resourceManager = new ResourceManager("DraleTix.Resources.Strings", typeof(Strings).Assembly);

        /// <summary>
        /// Each property passes nameof its own name, so renaming a property changes the key it
        /// reads, and the .resx entry has to be renamed with it.
        /// </summary>
        public static string settings => Get(nameof(settings));

        public static string language_fi => Get(nameof(language_fi));

        public static string language_en => Get(nameof(language_en));

        public static string language_select => Get(nameof(language_select));

        public static string settings_language_title => Get(nameof(settings_language_title));

        public static string title_notifications => Get(nameof(title_notifications));

        public static string settings_notification_item_manage => Get(nameof(settings_notification_item_manage));

        /// <summary>
        /// blocklist titles both NotificationSettingsPage and its header bar.
        /// </summary>
        public static string blocklist => Get(nameof(blocklist));

        public static string settings_permissions_title => Get(nameof(settings_permissions_title));

        public static string settings_permissions_item_manage => Get(nameof(settings_permissions_item_manage));

        public static string battery_optimization => Get(nameof(battery_optimization));

        /// <summary>
        /// sidemenu_home and sidemenu_about title the shell's flyout entries; sidemenu_about also
        /// titles the about page.
        /// </summary>
        public static string sidemenu_home => Get(nameof(sidemenu_home));

        public static string sidemenu_about => Get(nameof(sidemenu_about));

        public static string mobile_identification => Get(nameof(mobile_identification));

        public static string about_text => Get(nameof(about_text));

        public static string contact_details => Get(nameof(contact_details));

        public static string button_learn_more => Get(nameof(button_learn_more));

        public static string button_continue => Get(nameof(button_continue));

        public static string permitted => Get(nameof(permitted));

        /// <summary>
        /// The ob_ keys supply OnboardingViewModel's slide titles and contents, and its skip, next
        /// and toolbar subtitle texts.
        /// </summary>
        public static string ob_toolbar_title => Get(nameof(ob_toolbar_title));

        public static string ob_toolbar_subtitle => Get(nameof(ob_toolbar_subtitle));

        public static string ob_skip => Get(nameof(ob_skip));

        public static string ob_next => Get(nameof(ob_next));

        public static string ob_sl_title => Get(nameof(ob_sl_title));

        public static string ob_sl_content => Get(nameof(ob_sl_content));

        public static string ob_sl_sl1 => Get(nameof(ob_sl_sl1));

        public static string ob_sl_sl2 => Get(nameof(ob_sl_sl2));

        public static string ob_sl_sl3 => Get(nameof(ob_sl_sl3));

        public static string ob_notification_title => Get(nameof(ob_notification_title));

        public static string ob_notification_content => Get(nameof(ob_notification_content));

        public static string ob_notification_button => Get(nameof(ob_notification_button));

        public static string ob_battery_title => Get(nameof(ob_battery_title));

        public static string ob_battery_content => Get(nameof(ob_battery_content));

        public static string ob_battery_button => Get(nameof(ob_battery_button));

        public static string ob_location_title => Get(nameof(ob_location_title));

        public static string ob_location_content => Get(nameof(ob_location_content));

        public static string ob_ble_button => Get(nameof(ob_ble_button));

        public static string register_title => Get(nameof(register_title));

        public static string register_text => Get(nameof(register_text));

        public static string register_pincode_info => Get(nameof(register_pincode_info));

        public static string register_pin => Get(nameof(register_pin));

        public static string register_phonenumber_info => Get(nameof(register_phonenumber_info));

        public static string register_country_code => Get(nameof(register_country_code));

        public static string register_telephone => Get(nameof(register_telephone));

        public static string register_button_register => Get(nameof(register_button_register));

        public static string register_success => Get(nameof(register_success));

        public static string register_success_info => Get(nameof(register_success_info));

        public static string register_failed => Get(nameof(register_failed));

        public static string register_failed_info => Get(nameof(register_failed_info));

        /// <summary>
        /// These four keys are PascalCase, unlike the snake_case keys above; the key is still
        /// exactly the property's name.
        /// </summary>
        public static string RegisterEnterDesc => Get(nameof(RegisterEnterDesc));

        public static string RegisterFields => Get(nameof(RegisterFields));

        public static string RegisterAllReady => Get(nameof(RegisterAllReady));

        public static string RegisterScan => Get(nameof(RegisterScan));

        /// <summary>
        /// These two methods pass literal keys instead of nameof, so their method names differ from
        /// the keys, and a misspelled literal yields null instead of a build error.
        /// </summary>
        public static string ActionButtonText() => Get("action_button_text");

        public static string OngoingStatusText() => Get("ongoing_status_text");

        /// <summary>
        /// CultureInfo.CurrentUICulture is read on each call; FormsApplication sets it from the
        /// saved language before the shell is created.
        /// </summary>
        static string Get(string name) => resourceManager.GetString(name, CultureInfo.CurrentUICulture);
    }
}
