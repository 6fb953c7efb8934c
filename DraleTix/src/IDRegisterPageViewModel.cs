using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

/// <summary>
/// The registration page's people and their steps. Nothing supplies people yet, so the list starts empty.
/// </summary>
public class IDRegisterPageViewModel
{
    public ObservableCollection<Person> People { get; } = new ObservableCollection<Person>();

    public ObservableCollection<RegisterStep> registrationPopulatedSteps { get; } = new ObservableCollection<RegisterStep>();

    public NavigationService NavigationService { get; } = new NavigationService();
}

/// <summary>
/// A person to register: an ID, or else an instance id and the shareholder's name.
/// </summary>
public class Person
{
    public string ID { get; set; }

    public string InstanceId { get; set; }

    public string ShareholderNameEn { get; set; }
}

public class RegisterStep
{
    public string StepText { get; set; }

    public int StepIndex { get; set; }

    public string FieldsHeading { get; set; }

    public ImageSource ImageFingerprintBig { get; set; }

    public string InstructionsText { get; set; }

    public string InstructionsBtnText { get; set; }
}

public class NavigationService
{
    /// <summary>
    /// Empties the navigation stack and shows the mobile IDs.
    /// </summary>
    public async Task PopToMainPage()
    {
        await Shell.Current.Navigation.PopToRootAsync(false);
        await Shell.Current.GoToAsync("///home");
    }
}

public static class AppHelpers
{
    /// <summary>
    /// An image bundled with the platform project, by its file name.
    /// </summary>
    public static ImageSource GetResourceImage(string name)
    {
        return ImageSource.FromFile(name);
    }
}
