/*
 * Tests the app's library pieces on the simulated phone host. Tests that need the app call
 * TestApp.Start, drive it through Phone, and check what can be observed: MessagingCenter messages,
 * the keys.json file, requested permissions and renderer state. Plain helpers such as
 * HexConverter, KeyIdMap, AsyncLock and UnmanagedBuffer are built directly, with no app running.
 * Several tests change process-wide state, such as an environment variable, Phone.SdkInt or the
 * static HomePage.MobileIds.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AndroidHost;
using Xamarin.Forms;
using Xunit;

public class LibraryTests
{
    [Fact]
    public async Task LongPressOnAMobileIdRowSendsItsIdUntilTheEffectIsDetached()
    {
        TestApp.Start();
        // The entry is added before navigating home. The cast chain below expects the page to show
        // exactly one row, so Single throws if MobileIds holds any other item.
        HomePage.MobileIds.Add(new MobileIdViewModel { sender = "reader-host", Uuid = "a1b2c3d4" });
        await Shell.Current.GoToAsync("///home");
        var row = (Grid)((StackLayout)((ScrollView)((HomePage)Phone.CurrentPage).Content).Content).Children.Single();
        string pressed = null;
        // The subscription is keyed on this test instance. The long press on the row is expected
        // to send that row's Uuid under this message name.
        MessagingCenter.Subscribe<string>(this, "MobileIDLongPressed", id => pressed = id);

        Phone.LongPress(row);
        Assert.Equal("a1b2c3d4", pressed);

        // pressed is reset first, so the null check below shows that the second press sent
        // nothing, not that the first value was left over.
        pressed = null;
        // Removing the row's effects removes its long-press handling, so pressing again must not
        // reach the subscriber.
        row.Effects.Clear();
        Phone.LongPress(row);
        Assert.Null(pressed);
    }

    [Fact]
    public void TheShellRendererKeepsTheToolbarAndMeasuresText()
    {
        TestApp.Start();

        var renderer = Assert.IsType<CustomShellRenderer>(Phone.ShellRenderer);
        var tracker = Assert.IsType<ShellToolbarAppearanceTracker>(renderer.ToolbarAppearanceTracker);
        // Null appearance values are passed in, and the toolbar's BackgroundColor is then expected
        // to stay null. SetAppearance must therefore leave the toolbar colour alone.
        tracker.SetAppearance(renderer.Toolbar, null, null);

        Assert.Null(renderer.Toolbar.BackgroundColor);
        Assert.Equal(84, tracker.MeasureTextWidth("Door"));
    }

    [Fact]
    public async Task KeyRegistrationSavesANewKeyThenUpdatesItByFieldAndFlushes()
    {
        // A fresh temporary folder serves as XDG_DATA_HOME, so keys.json is written there and read
        // back below. It is set before TestApp.Start and before the repository is fetched.
        string folder = Directory.CreateTempSubdirectory().FullName;
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
        TestApp.Start();
        var repository = DependencyService.Get<IRepository<KeyRecord>>();
        var key = new KeyDescriptor("key-1") { FriendlyName = "Front door", SecurityLevel = 2 };

        // With no existing record and false, the call must create the record. Find then returns it
        // with the given name and a Description filled in.
        await KeyRegistration.RegisterKeyAsync(key, null, false);
        KeyRecord saved = await repository.Find("key-1");
        Assert.Equal("Front door", saved.FriendlyName);
        Assert.NotEmpty(saved.Description);

        key.FriendlyName = "Main door";
        key.SecurityLevel = 3;
        // The second call passes the saved record and true. The file read next must already hold
        // the new name and level, so the update has to be flushed to disk and not only kept in
        // memory.
        await KeyRegistration.RegisterKeyAsync(key, saved, true);

        string file = File.ReadAllText(Path.Combine(folder, "keys.json"));
        Assert.Contains("\"FriendlyName\":\"Main door\"", file);
        Assert.Contains("\"SecurityLevel\":3", file);
        // Updating an id that was never registered returns false instead of creating a record.
        Assert.False(await repository.Update("key-2", 3, "Unknown door"));
        // This clears the variable so later tests stop writing into the temporary folder. It is
        // skipped if an assertion above fails.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
    }

    [Fact]
    public async Task TheFingerprintIsTrueOnlyWhenTheDeviceAcceptsTheFinger()
    {
        TestApp.Start();
        var authenticator = new FingerprintAuthenticator();

        // Before FingerAccepted is set, the first call is expected to return false, not to throw
        // or wait.
        Assert.False(await authenticator.AuthenticateAsync("Open the door"));
        Phone.FingerAccepted = true;
        Assert.True(await authenticator.AuthenticateAsync("Open the door"));
    }

    [Fact]
    public async Task SettingsProviderReadsItsThreeSections()
    {
        var provider = new SettingsProvider();

        // Each getter returns a Json.NET token read with Value<T>, one for each of the three
        // settings sections.
        Assert.Equal("DraleTix", (await provider.GetCustomSettings()).Value<string>("application_name"));
        Assert.True((await provider.GetSidemenuPagesVisibility()).Value<bool>("settings"));
        Assert.True((await provider.GetBottomTabsVisibility()).Value<bool>("home"));
    }

    [Fact]
    public void HexConverterParsesPairsAndRejectsOddLengthAndBadDigits()
    {
        // "0A1F" is read in pairs, 0A and 1F, giving 10 and 31. "0A1" has odd length and is
        // rejected with ArgumentException before parsing. 'G' is no hex digit, so it gives
        // FormatException.
        Assert.Equal(new byte[] { 0x0A, 0x1F }, HexConverter.HexToBytes("0A1F"));
        Assert.Throws<ArgumentException>(() => HexConverter.HexToBytes("0A1"));
        Assert.Throws<FormatException>(() => HexConverter.HexToBytes("0G"));
    }

    [Fact]
    public void KeyIdMapGivesEachNameOneStableId()
    {
        var map = new KeyIdMap();

        // Ids are handed out in order of first use, starting at 0. Asking again for "door-1"
        // returns its first id, 0, and does not add a new entry.
        Assert.Equal(0, map.GetOrAddId("door-1"));
        Assert.Equal(1, map.GetOrAddId("door-2"));
        Assert.Equal(0, map.GetOrAddId("door-1"));
    }

    [Fact]
    public async Task AsyncLockIsBusyWhileHeldAndACancelledWaitReturnsFalse()
    {
        var gate = new AsyncLock();
        Assert.True(await gate.TryEnterAsync());
        // TryEnterAsync never waits. While the lock is held it returns false at once.
        Assert.False(await gate.TryEnterAsync());

        var cancel = new CancellationTokenSource();
        Task<bool> waiting = gate.EnterAsync(cancel.Token);
        // Cancelling while EnterAsync waits makes it return false instead of throwing. A token
        // that is already cancelled also gives false, even though the lock is still held.
        cancel.Cancel();
        Assert.False(await waiting);
        Assert.False(await gate.EnterAsync(cancel.Token));

        gate.Release();
        Assert.True(await gate.EnterAsync(CancellationToken.None));
    }

    [Fact]
    public void UnmanagedBufferReadsBackWhatWasWrittenAndDisposesTwice()
    {
        var buffer = new UnmanagedBuffer();
        // Writing 3 bytes at offset 125 fills positions 125 to 127. Reading 2 bytes from 126 then
        // returns 2 and 3.
        buffer.Write(new byte[] { 1, 2, 3 }, 125);

        Assert.Equal(new byte[] { 2, 3 }, buffer.Read(2, 126));
        // A second Dispose must not throw, and afterwards the handle reads as zero.
        buffer.Dispose();
        buffer.Dispose();
        Assert.Equal(IntPtr.Zero, (IntPtr)buffer.GetHandle());
    }

    [Fact]
    public async Task ApiClientFactoryMakesANewClientOnEveryCall()
    {
        var factory = new ApiClientFactory();

        Assert.NotSame(await factory.CreateClientAsync(), await factory.CreateClientAsync());
    }

    [Fact]
    public async Task TheStartRequestsBluetoothFromSdk31AndAssetsAreRead()
    {
        TestApp.Start();
        // The default start runs at an SDK level where BLUETOOTH_SCAN is requested. The request
        // below must already be complete when it returns, because the phone's answer reaches
        // Essentials through MainActivity.
        Assert.True(Phone.Permissions["android.permission.BLUETOOTH_SCAN"]);
        Phone.Permissions.Clear();
        Task<bool> request = Xamarin.Essentials.Permissions.RequestAsync<BluetoothPermissions>();
        Assert.True(request.IsCompleted, "the answer reached Essentials through MainActivity");
        Assert.True(await request);
        Assert.StartsWith("Any raw assets", await new AssetTextReader().ReadAssetAsync("AboutAssets.txt"));

        // The app is reinstalled and started at SDK 30 instead of going through TestApp.Start.
        // Below SDK 31 the launch must not request BLUETOOTH_SCAN.
        Phone.Reset();
        Phone.SdkInt = 30;
        Phone.Install(typeof(MainActivity).Assembly);
        Phone.StartActivity(Phone.LauncherIntent());
        Assert.False(Phone.Permissions.ContainsKey("android.permission.BLUETOOTH_SCAN"));
    }
}
