/*
 * Drives the onboarding carousel on the simulated phone. The helpers press the bottom bar's
 * buttons by child index, and tap the current slide's visible button by building that slide from
 * the carousel's item template, bound to Model.Items[Model.Position]. Tests check which Android
 * permissions were requested, which settings activities started and which page is shown.
 * Phone.DeniedPermissions and Phone.SdkInt are set before the step they should affect.
 */
using System.Linq;
using System.Threading;
using AndroidHost;
using DraleTix.Views;
using Xamarin.Forms;
using Xunit;

public class OnboardingTests
{
    const string Camera = "android.permission.CAMERA";
    const string Location = "android.permission.ACCESS_FINE_LOCATION";
    const string BackgroundLocation = "android.permission.ACCESS_BACKGROUND_LOCATION";

    /// <summary>
    /// Page and Model are read anew on each use. After the page is rebuilt, they point to the new
    /// page and view model, which the identity check at 374 relies on.
    /// </summary>
    static OnboardingPage Page => (OnboardingPage)Phone.CurrentPage;

    static OnboardingViewModel Model => (OnboardingViewModel)Page.BindingContext;

    /// <summary>The skip or next button of the bottom bar.</summary>
    static void Press(int child) =>
        ((IButtonController)Page.FindByName<StackLayout>("bottom_indicator").Children[child]).SendClicked();

    /// <summary>
    /// Skip is child 0 and Next is child 2 of bottom_indicator. The child in between is never
    /// pressed here.
    /// </summary>
    static void Skip() => Press(0);

    static void Next() => Press(2);

    /// <summary>Taps the shown slide's visible button, in the view the carousel makes for the current item.</summary>
    static void TapSlideButton()
    {
        var carousel = Page.FindByName<CarouselView>("onBoardingCarousel");
        // CreateContent makes a fresh view, not the one the carousel shows. Setting its
        // BindingContext ties its buttons to the same item's commands.
        var slide = (View)carousel.ItemTemplate.CreateContent();
        slide.BindingContext = Model.Items[Model.Position];
        // The path taken is ContentView, its StackLayout, that layout's first StackLayout, then
        // the last Grid's children. Exactly one of those buttons must be visible, or Single
        // throws.
        var buttons = ((StackLayout)((StackLayout)((ContentView)slide).Content).Children[0]).Children.OfType<Grid>().Last().Children;
        ((IButtonController)buttons.Single(b => b.IsVisible)).SendClicked();
    }

    [Fact]
    public void AllowingLocationAndThenAllThreePermissionsOpensHomePage()
    {
        TestApp.Start();

        // Skip is expected to reach the slide that requests location.
        Skip();
        Assert.True(Phone.Permissions[Location]);
        // With nothing denied, the slide button asks for the remaining permissions, camera among
        // them, and then opens HomePage.
        TapSlideButton();

        Assert.IsType<HomePage>(Phone.CurrentPage);
        Assert.True(Phone.Permissions[Camera]);
    }

    [Fact]
    public void BackFromTheHomePageOnboardingOpenedShowsHomeInTheShell()
    {
        // The example's console host runs the app on a thread with no synchronization context.
        SynchronizationContext.SetSynchronizationContext(null);
        TestApp.Start();
        Skip();
        TapSlideButton();

        // Back from a HomePage that onboarding opened must leave no modal page, with the Shell
        // itself showing HomePage.
        Phone.PressBack();

        Assert.IsType<HomePage>(Phone.CurrentPage);
        Assert.Empty(Shell.Current.Navigation.ModalStack);
        Assert.IsType<HomePage>(Shell.Current.CurrentPage);
    }

    [Fact]
    public void NextMovesOneSlideAndTheLastSlideHidesSkipAndDots()
    {
        TestApp.Start();
        Assert.Equal("DraleTix – getting started", Page.FindByName<Label>("title").Text);

        // Next moves one slide. Four presses from 0 go 0→1→2→3 and then stay at 3, so the position
        // never passes the last slide.
        Next();
        Assert.Equal(1, Model.Position);
        Assert.True(Model.SkipButtonVisibility);
        Next();
        Next();
        Next();

        Assert.Equal(3, Model.Position);
        // On the last slide the skip button and the IndicatorView are both hidden.
        Assert.False(Page.FindByName<StackLayout>("bottom_indicator").Children[0].IsVisible);
        Assert.False(Page.FindByName<IndicatorView>("IndicatorView").IsVisible);
        Assert.Equal("#FF142C46", Phone.StatusBarColor.ToString());
    }

    [Fact]
    public void ADeniedPermissionRebuildsThePage()
    {
        TestApp.Start();
        // With the camera denied, tapping the slide button must rebuild the page: a new view
        // model, starting again at position 0.
        Phone.DeniedPermissions.Add(Camera);
        Skip();
        object before = Model;

        TapSlideButton();

        Assert.IsType<OnboardingPage>(Phone.CurrentPage);
        Assert.NotSame(before, Model);
        Assert.Equal(0, Model.Position);
    }

    [Fact]
    public void BelowSdk30TheLastSlideAsksForLocationAlways()
    {
        TestApp.Start();
        // SdkInt is changed after start but before Skip. The SDK check happens when the slide
        // requests location, and below 30 it also asks for background location.
        Phone.SdkInt = 29;

        Skip();

        Assert.True(Phone.Permissions[BackgroundLocation]);
    }

    [Fact]
    public void LocationRefusedThenShownAgainOpensTheAppSettingsAndGrantedShowsAToast()
    {
        TestApp.Start();
        Phone.DeniedPermissions.Add(Location);
        Skip();
        // With location refused, no background location is requested, and the only activity
        // started is the first one.
        Assert.False(Phone.Permissions.ContainsKey(BackgroundLocation));
        Assert.Empty(Phone.StartedActivities.Skip(1));

        // Position is set back to 2 and Next shows the last slide again. While location is still
        // refused, that opens the app's details settings.
        Model.Position = 2;
        Next();
        Assert.Equal("android.settings.APPLICATION_DETAILS_SETTINGS", Phone.StartedActivities.Last().Action);

        Phone.DeniedPermissions.Clear();
        // Once location is granted, showing the slide again only shows the toast.
        Phone.Permissions[Location] = true;
        Model.Position = 2;
        Next();
        Assert.Equal("Location permitted", Phone.Toasts.Single());
    }

    [Fact]
    public void TheNotificationAndBatterySlidesOpenTheirSettings()
    {
        TestApp.Start();

        // From slide 1 the button opens notification settings. The next slide's button opens the
        // battery optimisation settings.
        Next();
        TapSlideButton();
        Assert.Equal("android.settings.APP_NOTIFICATION_SETTINGS", Phone.StartedActivities.Last().Action);
        Next();
        TapSlideButton();
        Assert.Equal("android.settings.IGNORE_BATTERY_OPTIMIZATION_SETTINGS", Phone.StartedActivities.Last().Action);
    }
}
