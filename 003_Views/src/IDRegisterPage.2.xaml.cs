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
    IDRegisterPageViewModel vm;


    IIdentityService idService;

    string depId;
    public IdRegisterPage()
    {


        InitializeComponent();
        vm = new IDRegisterPageViewModel();
        this.BindingContext = vm;

        idService = Xamarin.Forms.DependencyService.Get<IIdentityService>();

        InitRegistrationSteps();



    }

    protected override bool OnBackButtonPressed()
    {
        vm.NavigationService.PopToMainPage();
        // Returning true marks the back press as handled, so the default pop never runs and the
        // user always lands on the main page instead.
        return true;
    }

    private void InitRegistrationSteps()
    {

        byte ind = 0;


        // Clear first so that rebuilding never leaves duplicate steps from an earlier call.
        vm.registrationPopulatedSteps.Clear();

        for (int i = 0; i < vm.People.Count; i++)
        {

            RegisterStep step = new RegisterStep();

            // The placeholder gets a 1-based number (the first person is 1) and the person's ID,
            // or "InstanceId - ShareholderNameEn" when ID is null.
            step.StepText =
                string.Format(AppResources.RegisterEnterDesc,
                i + 1,
                $" ({(vm.People[i].ID != null ? vm.People[i].ID : $"{vm.People[i].InstanceId} - {vm.People[i].ShareholderNameEn}")})");

            step.StepIndex = i;

            step.FieldsHeading = AppResources.RegisterFields;
            // Only Android gets the Android image; every other platform gets the iPhone one.
            step.ImageFingerprintBig = AppHelpers.GetResourceImage(Device.RuntimePlatform == Device.Android ?
                "mobile_id_android_fprint_glace.png" :
                "mobile_id_iphone_touch_bar.png");

            step.InstructionsText = AppResources.RegisterAllReady;
            step.InstructionsBtnText = AppResources.RegisterScan;

            vm.registrationPopulatedSteps.Add(step);

        }



    }

    private async Task<(string, string)> GetPhoneAndCountryCode()
    {
        string telephone = "";
        string countryCode = "";

        // If secure storage throws, both values stay empty strings and no exception reaches the
        // caller.
        try
        {
            telephone = await SecureStorage.GetAsync("countrycode");
            countryCode = await SecureStorage.GetAsync("telephone");
        }
        catch (Exception) { }

        return (telephone, countryCode);

    }


}
