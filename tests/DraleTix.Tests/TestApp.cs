using System.Globalization;
using System.Threading;
using AndroidHost;
using Xunit;

// Forms and the Android stand-in hold static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the app as the launcher does, in a new process on a phone reset to its defaults.
/// </summary>
public static class TestApp
{
    public static MainActivity Start()
    {
        Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
        Phone.Reset();
        HomePage.MobileIds.Clear();
        ForegroundOtpService.IsActive = false;
        Phone.Install(typeof(MainActivity).Assembly);
        return (MainActivity)Phone.StartActivity(Phone.LauncherIntent());
    }
}
