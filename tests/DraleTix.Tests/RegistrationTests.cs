using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Auth.Api.Phone;
using Android.Gms.Common.Apis;
using AndroidHost;
using DraleTix.Views;
using IdentityServerStandIn;
using Xamarin.Forms;
using Xunit;

public class RegistrationTests : IDisposable
{
    readonly IdentityServer server;

    public RegistrationTests()
    {
        // Binding to port 0 lets the system choose a free port. The probe is stopped so the server
        // can bind to that port, which can in principle be taken in between.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new IdentityServer(port);
        Environment.SetEnvironmentVariable(ApiClient.AddressSetting, server.Address);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(ApiClient.AddressSetting, null);
        server.Dispose();
    }

    static IEnumerable<T> All<T>(Element element)
    {
        // The walk is depth-first and yields a parent before its children. The entry indexes used
        // below rely on this order: 0 to 3 for the code digits, 4 for the country code, 5 for the
        // telephone.
        foreach (Element child in ((IElementController)element).LogicalChildren)
        {
            if (child is T found)
                yield return found;
            foreach (T inner in All<T>(child))
                yield return inner;
        }
    }

    /// <summary>
    /// The intent is built like a Play services SMS Retriever result: addressed to the app's
    /// package, with the status wrapped in Statuses and the message text as an extra. The status
    /// defaults to Success.
    /// </summary>
    static void Sms(string message, int status = CommonStatusCodes.Success) =>
        Phone.SendBroadcast(new Intent(SmsRetriever.SmsRetrievedAction).SetPackage(Phone.PackageName)
            .PutExtra(SmsRetriever.ExtraStatus, new Statuses(status))
            .PutExtra(SmsRetriever.ExtraSmsMessage, message));

    static async Task<IdRegisterPage> RegisterPageFromSms(string code)
    {
        TestApp.Start();
        await Shell.Current.GoToAsync("///settings");
        Sms("Your code " + code);
        return Assert.IsType<IdRegisterPage>(Phone.CurrentPage);
    }

    static string[] Entries(Page page) => All<SecureEntry>(page).Select(e => e.Text).ToArray();

    static void Register(Page page, string country, string telephone)
    {
        SecureEntry[] entries = All<SecureEntry>(page).ToArray();
        entries[4].Text = country;
        entries[5].Text = telephone;
        ((IButtonController)All<Button>(page).First()).SendClicked();
    }

    static string PopupTitle(Page page) => All<Label>(page).Single(l => l.Text == "Registered" || l.Text == "Registration failed").Text;

    static async Task<string> AwaitPopupTitle(Page page)
    {
        // Registration involves an HTTP round trip, so the popup is polled up to 200 times at 25
        // ms, about 5 s. PopupTitle then throws if no popup has appeared.
        for (int i = 0; i < 200 && !All<Label>(page).Any(l => l.Text == "Registered" || l.Text == "Registration failed"); i++)
            await Task.Delay(25);
        return PopupTitle(page);
    }

    [Fact]
    public async Task AnSmsWhileSettingsShowsOpensRegistrationWithItsCode()
    {
        IdRegisterPage page = await RegisterPageFromSms("4821");

        // The digits of "4821" go one per entry into the first four entries.
        Assert.Equal(new[] { "4", "8", "2", "1" }, Entries(page).Take(4));
    }

    [Fact]
    public async Task RegisteringAgainstTheServerListsTheNewIdOnHomePage()
    {
        IdRegisterPage page = await RegisterPageFromSms("4821");

        // "40 123 4567" passes the server's check, since spaces are allowed. It must be stored as
        // "401234567", without its spaces.
        Register(page, "358", "40 123 4567");

        Assert.Equal("Registered", await AwaitPopupTitle(page));
        MobileIdViewModel id = HomePage.MobileIds.Single();
        // The server's UUID is the 32-character "N" form of a Guid, read as a 128-bit UUID. Its 32
        // hex digits of key become 16 bytes, and sender is the server's host name.
        Assert.Equal(32, id.Uuid.Length);
        Assert.Equal(UuidKind.Uuid128, id.uuidType);
        Assert.Equal(128, id.uuidBitLength);
        Assert.Equal(16, id.encryptionKey.Length);
        Assert.Equal(Dns.GetHostName(), id.sender);
        Assert.Equal("401234567", Phone.SecureStorage["telephone"]);
        Assert.Equal("358", Phone.SecureStorage["countrycode"]);

        ((IButtonController)All<Button>(page).Last()).SendClicked();
        // The last button closes the popup and goes home. The wait lets navigation finish before
        // the page and stack are checked.
        await Task.Delay(50);

        HomePage home = Assert.IsType<HomePage>(Phone.CurrentPage);
        Assert.Single(Shell.Current.CurrentItem.CurrentItem.Stack);
        Assert.Contains(All<Label>(home), l => l.Text == id.Uuid);
    }

    [Fact]
    public async Task MessagesWithoutANumberOrWithAFailedStatusOpenNothing()
    {
        TestApp.Start();
        await Shell.Current.GoToAsync("///settings");

        Sms("Your code is on its way");
        // Text with no number, and a Timeout status, must each leave settings shown.
        Sms("Your code 4821", CommonStatusCodes.Timeout);

        Assert.IsType<SettingsPage>(Phone.CurrentPage);
    }

    [Fact]
    public async Task AnIncompleteEntryFailsAtOnceAndARefusalFromTheServerListsNothing()
    {
        // "48" fills only two code entries, so registration fails at once. PopupTitle is read
        // without waiting, with no server round trip.
        IdRegisterPage page = await RegisterPageFromSms("48");

        Register(page, "358", "401234567");
        Assert.Equal("Registration failed", PopupTitle(page));

        page = await RegisterPageFromSms("4821");
        // "40abc" gets past the page's own checks, but the server rejects the letters. Nothing is
        // listed and no telephone is stored.
        Register(page, "358", "40abc");
        Assert.Equal("Registration failed", await AwaitPopupTitle(page));
        Assert.Empty(HomePage.MobileIds);
        Assert.False(Phone.SecureStorage.ContainsKey("telephone"));
    }

    [Fact]
    public async Task TypingMovesFocusOnAndTheStoredPhoneIsFilledIn()
    {
        TestApp.Start();
        // The stored telephone and country code are set before the SMS, so the page fills entries
        // 4 and 5 from them.
        Phone.SecureStorage["telephone"] = "401234567";
        Phone.SecureStorage["countrycode"] = "358";
        await Shell.Current.GoToAsync("///settings");
        Sms("Code 1234");
        var page = (IdRegisterPage)Phone.CurrentPage;
        SecureEntry[] entries = All<SecureEntry>(page).ToArray();
        Assert.Equal("358", entries[4].Text);
        Assert.Equal("401234567", entries[5].Text);

        // Focusing a code entry clears it. Typing one digit moves focus to the next entry, which
        // is cleared as well.
        entries[1].Focus();
        Assert.Equal("", entries[1].Text);
        entries[1].Text = "7";

        Assert.True(entries[2].IsFocused);
        Assert.Equal("", entries[2].Text);
    }

    [Fact]
    public async Task BackFromRegistrationReturnsToHomeWithNothingOnTheStack()
    {
        await RegisterPageFromSms("4821");

        // Back from registration must return to HomePage with only one page on the current
        // section's stack.
        Phone.PressBack();
        await Task.Delay(50);

        Assert.IsType<HomePage>(Phone.CurrentPage);
        Assert.Single(Shell.Current.CurrentItem.CurrentItem.Stack);
    }

    [Fact]
    public async Task SubscribingStartsTheListenerAndTheHashMatchesAnIndependentComputation()
    {
        TestApp.Start();
        // Starting the app opens exactly one SMS Retriever session.
        Assert.Equal(1, Phone.SmsRetrieverSessions);

        // This repeats the SMS Retriever app hash on its own: SHA-256 over the package name, a
        // space and the signing certificate. The first 9 bytes give 12 base64 characters without
        // padding, and 11 of them are kept.
        byte[] digest = SHA256.HashData(Encoding.UTF8.GetBytes("fi.draletix.mobileid " + Phone.SigningCertificate));
        string expected = Convert.ToBase64String(digest, 0, 9).Substring(0, 11);
        Assert.Equal(expected, DependencyService.Get<IStatusReporter>().GetAppSignatureHash());
    }
}
