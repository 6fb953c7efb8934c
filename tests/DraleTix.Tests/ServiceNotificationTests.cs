/*
 * Checks the foreground service, its notifications and the broadcast receivers on the simulated
 * phone. "StartBleService" and "StopBleService" messages start and stop ForegroundOtpService.
 * Tests read posted notifications from Phone.Notifications by id, tap their views by resource id,
 * and collect "NotificationClicked" messages in clicked. Tests that change SDK level or maker set
 * them on Phone before the step that reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using AndroidHost;
using Xamarin.Forms;
using Xunit;

public class ServiceNotificationTests
{
    /// <summary>
    /// These are fixed ids the tests use to find the service's notification and the views inside
    /// the notification layouts.
    /// </summary>
    const int Ongoing = 10000;
    const int AppNameTextId = 2131296339;
    const int TitleTextId = 2131296732;
    const int ToggleButtonId = 2131296341;
    const int ActionTextId = 2131296366;
    const int ContentContainerId = 2131296513;

    /// <summary>
    /// Clicks arrive from the tap's worker thread, so every add to the list takes a lock on it.
    /// </summary>
    readonly List<string> clicked = new List<string>();

    void ListenForClicks() => MessagingCenter.Subscribe<string>(this, "NotificationClicked", id => { lock (clicked) clicked.Add(id); });

    /// <summary>The tap's work runs on a worker thread; waits until it has sent the click and reached its last step.</summary>
    async Task AwaitClick(Func<bool> lastStepDone)
    {
        // Polls up to 200 times at 10 ms, about 2 s. It stops once a click has arrived and the
        // given last step is done, because the click is sent before that step.
        for (int i = 0; i < 200 && !(clicked.Count > 0 && lastStepDone()); i++)
            await Task.Delay(10);
    }

    static IPairingSession Notifications => DependencyService.Get<IPairingSession>();

    [Fact]
    public void EachConnectionBroadcastBecomesItsMessagesWithTheMac()
    {
        TestApp.Start();
        var got = new List<string>();
        foreach (string message in new[] { "ConnectionSuccessful", "ConnectionTimeout", "ResetRereadDelay", "ConnectionDisconnected", "TriggerRereadDelay" })
            MessagingCenter.Subscribe<string>(this, message, mac => got.Add(message + " " + mac));

        // Four broadcasts give five messages in the asserted order, so one of the actions maps to
        // two messages, each with the mac extra.
        foreach (string action in new[] { "CONNECT_SUCCESSFUL", "CONNECT_TIMEOUT", "DISCONNECTED", "CONNECT_STARTED" })
            Phone.SendBroadcast(new Intent("fi.symeria.mobilecommunication." + action).PutExtra("mac", "AA:BB:CC"));

        Assert.Equal(new[] { "ConnectionSuccessful AA:BB:CC", "ConnectionTimeout AA:BB:CC", "ResetRereadDelay AA:BB:CC",
            "ConnectionDisconnected AA:BB:CC", "TriggerRereadDelay AA:BB:CC" }, got);
    }

    [Fact]
    public void StartBleServicePostsTheOngoingNotificationAndStopBleServiceRemovesIt()
    {
        TestApp.Start();

        MessagingCenter.Send("", "StartBleService");
        Assert.True(Phone.Notifications[Ongoing].Ongoing);
        Assert.Equal("DraleTix • Listening for doors", Phone.Notifications[Ongoing].ContentView.Texts[AppNameTextId]);
        Assert.Equal("Background listening", Phone.Channels["service_channel"].Name);
        Assert.True(ForegroundOtpService.IsServiceRunning());
        // Stopping drops the count from 6 to 4. The service's own two receivers go away while the
        // other four stay registered.
        Assert.Equal(6, Phone.RegisteredReceivers);

        MessagingCenter.Send("", "StopBleService");
        Assert.False(Phone.Notifications.ContainsKey(Ongoing));
        Assert.False(ForegroundOtpService.IsServiceRunning());
        Assert.Equal(4, Phone.RegisteredReceivers);
    }

    [Fact]
    public void TheScreenComingOnOrAirplaneModeGoingOffRestartsTheSmsListener()
    {
        TestApp.Start();
        MessagingCenter.Send("", "StartBleService");
        int sessions = Phone.SmsRetrieverSessions;

        // Screen off and airplane mode turned on start no new session. Screen on and airplane mode
        // turned off start one each, so the count grows by 2.
        Phone.SendBroadcast(new Intent(Intent.ActionScreenOff));
        Phone.SendBroadcast(new Intent(Intent.ActionAirplaneModeChanged).PutExtra("state", true));
        Assert.Equal(sessions, Phone.SmsRetrieverSessions);
        Phone.SendBroadcast(new Intent(Intent.ActionScreenOn));
        Phone.SendBroadcast(new Intent(Intent.ActionAirplaneModeChanged).PutExtra("state", false));
        Assert.Equal(sessions + 2, Phone.SmsRetrieverSessions);
    }

    [Fact]
    public void TheToggleAlternatesTheLayoutAndTheActionStopsTheService()
    {
        TestApp.Start();
        MessagingCenter.Send("", "StartBleService");
        // Each tap on the toggle switches the layout between two layouts and back. Tapping the
        // action text stops the service and removes the notification.
        Assert.Equal(2131492981, Phone.Notifications[Ongoing].ContentView.LayoutId);

        Phone.TapNotificationView(Ongoing, ToggleButtonId);
        Assert.Equal(2131492982, Phone.Notifications[Ongoing].ContentView.LayoutId);
        Phone.TapNotificationView(Ongoing, ToggleButtonId);
        Assert.Equal(2131492981, Phone.Notifications[Ongoing].ContentView.LayoutId);

        Phone.TapNotificationView(Ongoing, ActionTextId);
        Assert.False(ForegroundOtpService.IsServiceRunning());
        Assert.False(Phone.Notifications.ContainsKey(Ongoing));
    }

    [Fact]
    public async Task ALevel2NotificationsTapSendsNotificationClickedAndCancelsIt()
    {
        TestApp.Start();
        ListenForClicks();

        // A level 2 notification needs no fingerprint. Tapping its content sends the click and
        // cancels it, so the wait ends when no notification is left.
        Notifications.ShowSecurityNotification("Front door", "Confirm the opening", "door-1", 2, "symeria");
        int id = Phone.Notifications.Keys.Single();
        Assert.Equal("Front door", Phone.Notifications[id].ContentView.Texts[TitleTextId]);
        Phone.TapNotificationView(id, ContentContainerId);
        await AwaitClick(() => Phone.Notifications.Count == 0);

        Assert.Equal("door-1", clicked.Single());
        Assert.Empty(Phone.Notifications);
    }

    [Fact]
    public async Task ALevel3TapWithAnAcceptedFingerIsAcknowledged()
    {
        TestApp.Start();
        ListenForClicks();
        Phone.FingerAccepted = true;
        // At level 3 a fingerprint prompt titled with the notification title comes first. The wait
        // ends once the stored "Authenticate" preference is removed, after the click is sent.
        Notifications.ShowSecurityNotification("Front door", "Confirm the opening", "door-1", 3, "symeria");

        Phone.TapNotification(Phone.Notifications.Keys.Single());
        await AwaitClick(() => !Phone.Preferences.ContainsKey("Authenticate"));

        Assert.Equal("door-1", clicked.Single());
        Assert.Equal("Front door", Phone.FingerprintPrompts.Single());
        Assert.False(Phone.Preferences.ContainsKey("Authenticate"));
    }

    [Fact]
    public void ARefusedFingerAcknowledgesNothingAndForgetsTheTap()
    {
        TestApp.Start();
        ListenForClicks();
        Notifications.ShowSecurityNotification("Front door", "Confirm the opening", "door-1", 3, "symeria");

        // With the finger refused by default, the prompt appears once, nothing is sent, and the
        // stored "Authenticate" and "Title" are cleared.
        Phone.TapNotification(Phone.Notifications.Keys.Single());

        Assert.Single(Phone.FingerprintPrompts);
        Assert.Empty(clicked);
        Assert.False(Phone.Preferences.ContainsKey("Authenticate"));
        Assert.False(Phone.Preferences.ContainsKey("Title"));
    }

    [Fact]
    public void BelowSdk26NoChannelIsCreatedAndTheServiceStartsPlainly()
    {
        // The phone is reset and the app is launched at SDK 25 instead of going through
        // TestApp.Start. Below 26 no notification channel is created, and the service still
        // starts.
        Phone.Reset();
        Phone.SdkInt = 25;
        Phone.Install(typeof(MainActivity).Assembly);
        Phone.StartActivity(Phone.LauncherIntent());

        MessagingCenter.Send("", "StartBleService");

        Assert.Empty(Phone.Channels);
        Assert.True(ForegroundOtpService.IsServiceRunning());
        // The service is stopped so it does not stay running after this test.
        MessagingCenter.Send("", "StopBleService");
    }

    [Fact]
    public void MakersAndNightModeChooseTheTextColours()
    {
        TestApp.Start();
        // The text colours are chosen when each notification is built. Night mode and the maker
        // are therefore set before each Show call.
        Phone.NightMode = true;
        Phone.Manufacturer = "samsung";
        Notifications.ShowNotification("Door opened", "door-1", "symeria");
        Android.Widget.RemoteViews samsung = Phone.Notifications.Values.Single().ContentView;

        Phone.Manufacturer = "Xiaomi";
        Notifications.ShowSecurityNotification("Front door", "Confirm the opening", "door-2", 2, "symeria");
        Android.Widget.RemoteViews xiaomi = Phone.Notifications.Values.Last().ContentView;

        Phone.Manufacturer = "Google";
        Notifications.ShowSecurityNotification("Back door", "Confirm the opening", "door-3", 2, "symeria");
        Android.Widget.RemoteViews google = Phone.Notifications.Values.Last().ContentView;

        // Samsung and Xiaomi each get their own set text colour, and the Google notification sets
        // none. The app-name text is prefixed with "DraleTix • ".
        Assert.Equal("#FFD1D2D4", samsung.TextColors[AppNameTextId].ToString());
        Assert.Equal("DraleTix • Door opened", samsung.Texts[AppNameTextId]);
        Assert.Equal("#FFFFFFFF", xiaomi.TextColors[TitleTextId].ToString());
        Assert.Empty(google.TextColors);
    }

    [Fact]
    public void BackGoesHomeAndDestroyingTheActivityUnregistersAndStops()
    {
        MainActivity activity = TestApp.Start();
        MessagingCenter.Send("", "StartBleService");

        // Back from the activity shows HomePage.
        Phone.PressBack();
        Assert.IsType<HomePage>(Phone.CurrentPage);

        // Finishing the activity unregisters every receiver, stops the service and stores
        // AppJustOpened as true.
        Phone.Finish(activity);
        Assert.Equal(0, Phone.RegisteredReceivers);
        Assert.False(ForegroundOtpService.IsServiceRunning());
        Assert.True((bool)Phone.Preferences["AppJustOpened"]);
    }
}
