// Stand-in for Mono.Android's Android.App, Android.Content and Android.OS: activities, services, receivers, intents,
// pending intents and notifications, run by AndroidHost.Phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AndroidHost;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
    }

    public class Application : Android.Content.Context
    {
        public static Android.Content.Context Context => Phone.AppContext;
    }

    public class Activity : Android.Content.Context
    {
        public Android.Content.Intent Intent { get; set; }
        public Android.Views.Window Window { get; } = new Android.Views.Window();

        internal void PerformCreate() => OnCreate(null);
        internal void PerformStart() => OnStart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformNewIntent(Android.Content.Intent intent) => OnNewIntent(intent);
        internal void PerformDestroy() => OnDestroy();

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnNewIntent(Android.Content.Intent intent) { }
        protected virtual void OnDestroy() { }

        /// <summary>On the root activity the task only moves to the background (Android 12 and later): nothing ends.</summary>
        public virtual void OnBackPressed() { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }

        /// <summary>The device's user answers the dialog, and the answers come back to the activity.</summary>
        public void RequestPermissions(string[] permissions, int requestCode) =>
            OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p =>
                Xamarin.Essentials.Permissions.Ask(p) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied).ToArray());
    }

    public enum StartCommandResult { NotSticky = 2, Sticky = 1, RedeliverIntent = 3 }

    [Flags]
    public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    public abstract class Service : Android.Content.Context
    {
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Android.Content.Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public virtual void OnDestroy() { }
        public abstract Android.OS.IBinder OnBind(Android.Content.Intent intent);

        public void StartForeground(int id, Notification notification) => Phone.Notifications[id] = notification;

        public void StopSelf() => Phone.StopService(new Android.Content.Intent(this, GetType()));

        internal int LastStartId;

        /// <summary>Stops the service unless it was started again after the start with this id.</summary>
        public void StopSelf(int startId)
        {
            if (startId == LastStartId)
                StopSelf();
        }
    }

    public class Notification
    {
        public string ChannelId { get; internal set; }
        public int SmallIcon { get; internal set; }
        public int Priority { get; internal set; }
        public int Color { get; internal set; }
        public int Visibility { get; internal set; }
        public bool Ongoing { get; internal set; }
        public bool AutoCancel { get; internal set; }
        public Android.Widget.RemoteViews ContentView { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
    }

    public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4, Max = 5 }

    public enum NotificationVisibility { Secret = -1, Private = 0, Public = 1 }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id; Name = name; Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
        public NotificationVisibility LockscreenVisibility { get; set; }
        public bool Silent { get; private set; }

        public void SetSound(Android.Net.Uri sound, object audioAttributes) => Silent = sound == null;
    }

    public class NotificationManager
    {
        public void CreateNotificationChannel(NotificationChannel channel) => Phone.Channels[channel.Id] = channel;
        public void Notify(int id, Notification notification) => Phone.Notifications[id] = notification;
        public void Cancel(int id) => Phone.Notifications.Remove(id);
        public void CancelAll() => Phone.Notifications.Clear();

        public Android.Service.Notification.StatusBarNotification[] GetActiveNotifications() =>
            Phone.Notifications.Select(n => new Android.Service.Notification.StatusBarNotification(n.Key, n.Value)).ToArray();
    }

    [Flags]
    public enum PendingIntentFlags { OneShot = 1073741824, NoCreate = 536870912, CancelCurrent = 268435456, UpdateCurrent = 134217728, Immutable = 67108864 }

    public class PendingIntent
    {
        readonly bool activity;

        PendingIntent(bool activity, int requestCode, Android.Content.Intent intent, PendingIntentFlags flags)
        {
            this.activity = activity; RequestCode = requestCode; Intent = intent; Flags = flags;
        }

        public int RequestCode { get; }
        public Android.Content.Intent Intent { get; }
        public PendingIntentFlags Flags { get; }

        /// <summary>
        /// The flags are stored but not applied: with NoCreate this stub still returns a new
        /// PendingIntent, where Android returns null if no matching one exists; the same holds for
        /// GetActivity.
        /// </summary>
        public static PendingIntent GetService(Android.Content.Context context, int requestCode, Android.Content.Intent intent, PendingIntentFlags flags) =>
            new PendingIntent(false, requestCode, intent, flags);

        public static PendingIntent GetActivity(Android.Content.Context context, int requestCode, Android.Content.Intent intent, PendingIntentFlags flags) =>
            new PendingIntent(true, requestCode, intent, flags);

        /// <summary>What the device does when the pending intent fires.</summary>
        public void Send()
        {
            if (activity)
                Phone.StartActivity(Intent);
            else
                Phone.StartService(Intent);
        }
    }
}

namespace Android.Content
{
    public abstract class Context
    {
        public const string NotificationService = "notification";

        public string PackageName => Phone.PackageName;
        public Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();
        public Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();
        public Android.Content.Res.AssetManager Assets { get; } = new Android.Content.Res.AssetManager();

        public string GetString(int resId) => Phone.StringResource(resId);

        /// <summary>
        /// Any name other than the notification service gives null in this stub, where Android
        /// returns that system service; each call here also makes a new NotificationManager, though
        /// all of them post to the same device list.
        /// </summary>
        public object GetSystemService(string name) => name == NotificationService ? new Android.App.NotificationManager() : null;

        public void StartActivity(Intent intent) => Phone.StartActivity(intent);
        public ComponentName StartService(Intent service) => Phone.StartService(service);
        public ComponentName StartForegroundService(Intent service) => Phone.StartService(service);
        public bool StopService(Intent service) => Phone.StopService(service);

        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            Phone.RegisterReceiver(receiver, filter);
            // Always null in this stub, where Android returns the current sticky broadcast that
            // matches the filter, if there is one.
            return null;
        }

        public void UnregisterReceiver(BroadcastReceiver receiver) => Phone.UnregisterReceiver(receiver);
    }

    public class ComponentName
    {
        public ComponentName(string package, string className) { PackageName = package; ClassName = className; }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    public abstract class BroadcastReceiver
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class IntentFilter
    {
        public IntentFilter(string action) { Actions.Add(action); }
        public List<string> Actions { get; } = new List<string>();
        public void AddAction(string action) => Actions.Add(action);
    }

    [Flags]
    public enum ActivityFlags { FromBackground = 4, NewTask = 268435456, ClearTop = 67108864, SingleTop = 536870912 }

    public class Intent
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
        public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
        public const string ActionAirplaneModeChanged = "android.intent.action.AIRPLANE_MODE";

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(Context context, Type type) { ComponentType = type; }

        public string Action { get; set; }
        public string Package { get; private set; }
        public Type ComponentType { get; }
        public Android.Net.Uri Data { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public Android.OS.Bundle Extras { get; } = new Android.OS.Bundle();

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetPackage(string package) { Package = package; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        public Intent PutExtra(string name, string value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, int value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, object value) { Extras.Put(name, value); return this; }

        public string GetStringExtra(string name) => Extras.Get(name) as string;
        public bool GetBooleanExtra(string name, bool defaultValue) => Extras.Get(name) is bool b ? b : defaultValue;
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    [Flags]
    public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }

    public enum Permission { Granted = 0, Denied = -1 }

    [Flags]
    public enum PackageInfoFlags { Signatures = 64 }

    public class Signature
    {
        readonly string chars;
        public Signature(string chars) { this.chars = chars; }
        public string ToCharsString() => chars;
    }

    public class PackageInfo
    {
        public string PackageName { get; internal set; }
        public IList<Signature> Signatures { get; internal set; }
    }

    public class PackageManager
    {
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            new PackageInfo { PackageName = packageName, Signatures = new[] { new Signature(Phone.SigningCertificate) } };

        public Intent GetLaunchIntentForPackage(string packageName) =>
            packageName == Phone.PackageName ? Phone.LauncherIntent() : null;
    }
}

namespace Android.Content.Res
{
    [Flags]
    public enum UiMode { NightUndefined = 0, NightNo = 16, NightYes = 32, NightMask = 48 }

    public class Configuration
    {
        /// <summary>
        /// Only the night bits are set in this stub; Android also sets the UI mode type bits, so
        /// only values masked with NightMask compare alike.
        /// </summary>
        public UiMode UiMode => Phone.NightMode ? UiMode.NightYes : UiMode.NightNo;
    }

    public class Resources
    {
        public Configuration Configuration => new Configuration();
        public string GetString(int id) => Phone.StringResource(id);
    }

    public class AssetManager
    {
        public Stream Open(string fileName) => Phone.OpenAsset(fileName);
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes { Froyo = 8, Lollipop = 21, M = 23, N = 24, O = 26, R = 30, S = 31 }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)Phone.SdkInt;
        }
    }

    public interface IBinder { }

    public class Bundle
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void Put(string key, object value) => values[key] = value;
        public object Get(string key) => values.TryGetValue(key, out var v) ? v : null;
        public string GetString(string key) => Get(key) as string;
        public int GetInt(string key) => Get(key) is int i ? i : 0;
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => text;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
        public const string ActionAppNotificationSettings = "android.settings.APP_NOTIFICATION_SETTINGS";
        public const string ActionIgnoreBatteryOptimizationSettings = "android.settings.IGNORE_BATTERY_OPTIMIZATION_SETTINGS";
        public const string ExtraAppPackage = "android.provider.extra.APP_PACKAGE";
    }
}

namespace Android.Service.Notification
{
    public class StatusBarNotification
    {
        public StatusBarNotification(int id, Android.App.Notification notification) { Id = id; Notification = notification; }
        public int Id { get; }
        public Android.App.Notification Notification { get; }
    }
}

namespace Android.Bluetooth
{
    public class BluetoothAdapter
    {
        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();
        public bool IsEnabled => Phone.BluetoothOn;
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing in this stub; in Xamarin.Android it updates the resource ids of referenced
        /// libraries.
        /// </summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string BluetoothScan = "android.permission.BLUETOOTH_SCAN";
            public const string BluetoothConnect = "android.permission.BLUETOOTH_CONNECT";
        }
    }
}
