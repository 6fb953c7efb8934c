/*
 * Registers a phone with the identity service using a four-digit PIN, a country code and a phone
 * number, and records the returned session as a new mobile ID. The constructor builds one
 * registration step per person in the view model, and each appearance refills the phone fields
 * from secure storage. Text-change handlers move focus through the four PIN entries, country and
 * phone, and spread a multi-character code across the PIN entries. The register handler checks the
 * input, shows a busy popup, calls the service, stores the phone on success and sets `registered`,
 * which the result button reads to choose between closing the popup and returning to the main
 * page.
 */
using DraleTix.Resources;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class IdRegisterPage : ContentPage
{
    /// <summary>
    /// Binding context for the page; it also supplies the people list, the step list and
    /// navigation.
    /// </summary>
    IDRegisterPageViewModel vm;


    IIdentityService idService;

    /// <summary>
    /// Reset to false at the start of each attempt and set true only after a successful
    /// registration.
    /// </summary>
    bool registered;

    /// <summary>
    /// Opened by a received one-time code, whose digits fill the PIN entries.
    /// </summary>
    public IdRegisterPage(string code) : this()
    {
        // The chained this() runs first, so the entries exist before the code is assigned.
        pinCodeEntry1.Text = code;
    }

    public IdRegisterPage()
    {


        InitializeComponent();
        vm = new IDRegisterPageViewModel();
        this.BindingContext = vm;

        idService = Xamarin.Forms.DependencyService.Get<IIdentityService>();

        InitRegistrationSteps();



    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // SecureStorage returns null for a key never written, and a storage exception leaves both
        // values as empty strings.
        var (telephone, countryCode) = await GetPhoneAndCountryCode();
        countryEntry.Text = countryCode;
        telephoneEntry.Text = telephone;
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the back press, so the main page is shown instead of the
        // previous page.
        vm.NavigationService.PopToMainPage();
        return true;
    }

    private void InitRegistrationSteps()
    {

        // Clearing first leaves the list with exactly one step per person.
        vm.registrationPopulatedSteps.Clear();

        for (int i = 0; i < vm.People.Count; i++)
        {

            RegisterStep step = new RegisterStep();

            // The format gets the one-based index and a label; for example, a person with a null
            // ID, InstanceId 7 and English name "A" yields 1 and " (7 - A)".
            step.StepText =
                string.Format(Strings.RegisterEnterDesc,
                i + 1,
                $" ({(vm.People[i].ID != null ? vm.People[i].ID : $"{vm.People[i].InstanceId} - {vm.People[i].ShareholderNameEn}")})");

            step.StepIndex = i;

            step.FieldsHeading = Strings.RegisterFields;
            // Android gets the fingerprint image; every other platform gets the touch-bar image.
            step.ImageFingerprintBig = AppHelpers.GetResourceImage(Device.RuntimePlatform == Device.Android ?
                "mobile_id_android_fprint_glace.png" :
                "mobile_id_iphone_touch_bar.png");

            step.InstructionsText = Strings.RegisterAllReady;
            step.InstructionsBtnText = Strings.RegisterScan;

            vm.registrationPopulatedSteps.Add(step);

        }



    }

    private async Task<(string, string)> GetPhoneAndCountryCode()
    {
        string telephone = "";
        string countryCode = "";

        try
        {
            // These keys match the ones written after a successful registration.
            telephone = await SecureStorage.GetAsync("telephone");
            countryCode = await SecureStorage.GetAsync("countrycode");
        }
        catch (Exception) { }

        return (telephone, countryCode);

    }


    /// <summary>
    /// A code pasted or received into the first entry is spread over the four entries; a single digit moves on.
    /// </summary>
    private void PinCodeEntry1_TextChanged(object sender, TextChangedEventArgs e)
    {
        string text = e.NewTextValue ?? "";
        // Each character fills one entry; for example, "1234" gives "1", "2", "3", "4", "12" gives
        // "1", "2", "", "", and characters past the fourth are dropped.
        if (text.Length > 1)
        {
            SecureEntry[] entries = { pinCodeEntry1, pinCodeEntry2, pinCodeEntry3, pinCodeEntry4 };
            for (int i = 0; i < entries.Length; i++)
            {
                entries[i].Text = i < text.Length ? text[i].ToString() : "";
            }
            return;
        }
        MoveFocus(text, pinCodeEntry2);
    }

    private void PinCodeEntry2_TextChanged(object sender, TextChangedEventArgs e) => MoveFocus(e.NewTextValue, pinCodeEntry3);

    private void PinCodeEntry3_TextChanged(object sender, TextChangedEventArgs e) => MoveFocus(e.NewTextValue, pinCodeEntry4);

    private void PinCodeEntry4_TextChanged(object sender, TextChangedEventArgs e) => MoveFocus(e.NewTextValue, countryEntry);

    private void CountryEntry_TextChanged(object sender, TextChangedEventArgs e)
    {
        // Focus moves on only at exactly three characters, so a shorter code such as "44" leaves
        // focus here.
        if (e.NewTextValue?.Length == 3)
        {
            telephoneEntry.Focus();
        }
    }

    private static void MoveFocus(string text, Entry next)
    {
        // A null or empty text, or more than one character, leaves focus where it is.
        if (text?.Length == 1)
        {
            next.Focus();
        }
    }

    /// <summary>
    /// Focusing an entry clears it, so typing replaces the digit rather than appending to it.
    /// </summary>
    private void PinCodeEntry1_Focused(object sender, FocusEventArgs e) => pinCodeEntry1.Text = "";

    private void PinCodeEntry2_Focused(object sender, FocusEventArgs e) => pinCodeEntry2.Text = "";

    private void PinCodeEntry3_Focused(object sender, FocusEventArgs e) => pinCodeEntry3.Text = "";

    private void PinCodeEntry4_Focused(object sender, FocusEventArgs e) => pinCodeEntry4.Text = "";

    /// <summary>
    /// An incomplete PIN or phone fails at once; otherwise the identity service registers the phone and a
    /// successful registration joins the mobile IDs.
    /// </summary>
    private async void RegisterButton_Clicked(object sender, EventArgs e)
    {
        // Null entries concatenate as empty, so any blank entry makes the length fall short of
        // four.
        string pin = pinCodeEntry1.Text + pinCodeEntry2.Text + pinCodeEntry3.Text + pinCodeEntry4.Text;
        string countryCode = countryEntry.Text ?? "";
        string telephone = (telephoneEntry.Text ?? "").Replace(" ", "");
        registered = false;
        // Incomplete input shows the failure popup without calling the service.
        if (pin.Length != 4 || countryCode.Length == 0 || telephone.Length == 0)
        {
            ShowRegisterResult(false);
            return;
        }

        // The labels and result image are cleared and the spinner shown before awaiting the
        // service.
        lblRegistersucces.Text = "";
        lblRegistersuccesInfo.Text = "";
        resultStatusImage.IsVisible = false;
        scanningActivityIndicator.IsVisible = true;
        scanningActivityIndicator.IsRunning = true;
        popupRegisterStatusView.IsVisible = true;

        // For example, country "44" and phone "7700" are sent as "+44 7700".
        SessionInfo session = await idService.Register(new PhoneCredential { Pin = pin, Telephone = "+" + countryCode + " " + telephone });
        if (session.Success)
        {
            await SecureStorage.SetAsync("countrycode", countryCode);
            await SecureStorage.SetAsync("telephone", telephone);
            int uuidLength = session.UuidFromHost.Length;
            // The kind follows the host UUID's string length: 4 gives Uuid16, 8 gives Uuid32, any
            // other length Uuid128.
            UuidKind uuidKind = uuidLength == 4 ? UuidKind.Uuid16 : uuidLength == 8 ? UuidKind.Uuid32 : UuidKind.Uuid128;
            HomePage.MobileIds.Add(new MobileIdViewModel
            {
                encryptionKey = HexConverter.HexToBytes(session.EncryptionKey),
                Uuid = session.UuidFromHost,
                applicationId = session.ApplicationId,
                sender = session.HostName,
                registerDate = DateTime.Now,
                uuidType = uuidKind,
                uuidBitLength = (int)uuidKind
            });
        }
        // Set only after storage and the new mobile ID are done, so the result button acts on a
        // finished registration.
        registered = session.Success;
        ShowRegisterResult(session.Success);
    }

    private void ShowRegisterResult(bool success)
    {
        scanningActivityIndicator.IsRunning = false;
        scanningActivityIndicator.IsVisible = false;
        resultStatusImage.Source = ImageSource.FromFile(success ? "success.svg" : "failed.svg");
        resultStatusImage.IsVisible = true;
        lblRegistersucces.Text = success ? Strings.register_success : Strings.register_failed;
        lblRegistersuccesInfo.Text = success ? Strings.register_success_info : Strings.register_failed_info;
        popupRegisterStatusView.IsVisible = true;
    }

    /// <summary>
    /// Closes the result; after a success the user returns to the mobile IDs.
    /// </summary>
    private async void RegisterResultButton_Clicked(object sender, EventArgs e)
    {
        popupRegisterStatusView.IsVisible = false;
        // After a failure, the popup closes and the page stays open for another attempt.
        if (registered)
        {
            await vm.NavigationService.PopToMainPage();
        }
    }
}
