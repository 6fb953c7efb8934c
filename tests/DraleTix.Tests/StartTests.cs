/*
 * Launches the app as the launcher would, then checks its first page, notification channel,
 * receiver count, log sink and status bar colour.
 */
using System.Linq;
using AndroidHost;
using DraleTix.Views;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartingTheAppShowsOnboardingWithItsServicesChannelAndReceivers()
    {
        // Start resets the phone first, so these values come from this launch only.
        TestApp.Start();

        Assert.IsType<OnboardingPage>(Phone.CurrentPage);
        Assert.Equal("Welcome", Phone.CurrentPage.Title);
        Assert.Equal("Door notifications", Phone.Channels["symeria"].Name);
        Assert.Equal(4, Phone.RegisteredReceivers);
        Assert.IsType<StatusBarHelper>(Xamarin.Forms.DependencyService.Get<ILogSink>());
        Assert.NotNull(Phone.StatusBarColor);
    }
}
