// Stand-ins for the plug-ins the app uses, which are not served here: Plugin.Fingerprint (a sensor that refuses unless
// the device was told a finger is accepted), Plugin.Permissions (a status per permission; the device's user allows a
// request unless the device was told to deny it), Xamarin.Essentials (device values held by AndroidHost.Phone; a
// permission request is answered through the activity), MagicGradients (views for the XAML, nothing drawn) and
// Xamarin.CommunityToolkit (XCT.Init).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AndroidHost;
using Xamarin.Forms;

namespace Plugin.Fingerprint.Abstractions
{
    public class AuthenticationHelpTexts
    {
        public string MovedTooFast { get; set; }
    }

    public class AuthenticationRequestConfiguration
    {
        public AuthenticationRequestConfiguration(string title, string reason) { Title = title; Reason = reason; }
        public string Title { get; }
        public string Reason { get; }
        public string CancelTitle { get; set; }
        public string FallbackTitle { get; set; }
        public bool AllowAlternativeAuthentication { get; set; }
        public bool ConfirmationRequired { get; set; }
        public AuthenticationHelpTexts HelpTexts { get; } = new AuthenticationHelpTexts();
    }

    public enum FingerprintAuthenticationResultStatus { Unknown, Succeeded, FallbackRequested, Failed, Canceled }

    public class FingerprintAuthenticationResult
    {
        public FingerprintAuthenticationResultStatus Status { get; set; }
        public bool Authenticated => Status == FingerprintAuthenticationResultStatus.Succeeded;
    }

    public interface IFingerprint
    {
        Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig);
    }
}

namespace Plugin.Fingerprint
{
    using Plugin.Fingerprint.Abstractions;

    public static class CrossFingerprint
    {
        static Func<Android.App.Activity> activityResolver;

        public static IFingerprint Current { get; } = new Sensor();

        public static void SetCurrentActivityResolver(Func<Android.App.Activity> resolver) => activityResolver = resolver;

        class Sensor : IFingerprint
        {
            /// <summary>
            /// Returns at once with no prompt shown, unlike Plugin.Fingerprint, which waits for the
            /// user at the sensor; here the status is Succeeded only when the resolver gives an
            /// activity and Phone.FingerAccepted is set, and Failed otherwise.
            /// </summary>
            public Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration config)
            {
                Phone.FingerprintPrompts.Add(config.Reason);
                var status = activityResolver?.Invoke() != null && Phone.FingerAccepted
                    ? FingerprintAuthenticationResultStatus.Succeeded
                    : FingerprintAuthenticationResultStatus.Failed;
                return Task.FromResult(new FingerprintAuthenticationResult { Status = status });
            }
        }
    }
}

namespace Plugin.Permissions.Abstractions
{
    public enum Permission { Unknown, Camera, Location, LocationAlways, LocationWhenInUse, Microphone }

    public enum PermissionStatus { Denied, Disabled, Granted, Restricted, Unknown }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);
        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);
    }
}

namespace Plugin.Permissions
{
    using Plugin.Permissions.Abstractions;

    public static class CrossPermissions
    {
        public static IPermissions Current => PermissionsImplementation.Current;
    }

    public class PermissionsImplementation : IPermissions
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        /// <summary>The Android permissions behind each plug-in permission; the location ones share one, and
        /// LocationAlways adds background location.</summary>
        static string[] AndroidNames(Permission permission)
        {
            switch (permission)
            {
                case Permission.Camera: return new[] { "android.permission.CAMERA" };
                case Permission.Microphone: return new[] { "android.permission.RECORD_AUDIO" };
                case Permission.Location:
                case Permission.LocationWhenInUse: return new[] { "android.permission.ACCESS_FINE_LOCATION" };
                case Permission.LocationAlways: return new[] { "android.permission.ACCESS_FINE_LOCATION", "android.permission.ACCESS_BACKGROUND_LOCATION" };
                default: throw new ArgumentOutOfRangeException(nameof(permission));
            }
        }

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            string[] names = AndroidNames(permission);
            if (!names.All(Phone.Permissions.ContainsKey))
                return Task.FromResult(PermissionStatus.Unknown);
            return Task.FromResult(names.All(n => Phone.Permissions[n]) ? PermissionStatus.Granted : PermissionStatus.Denied);
        }

        /// <summary>
        /// No dialog is shown, unlike the plug-in: each Android permission is answered at once by
        /// Permissions.Ask, which also records the answer in Phone.Permissions. As a result,
        /// OnRequestPermissionsResult below has nothing to complete.
        /// </summary>
        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions) =>
            Task.FromResult(permissions.ToDictionary(p => p, p =>
                AndroidNames(p).Select(Xamarin.Essentials.Permissions.Ask).ToList().All(g => g) ? PermissionStatus.Granted : PermissionStatus.Denied));

        /// <summary>
        /// Empty in this stub, unlike the plug-in, which uses the activity's result to finish a
        /// pending request.
        /// </summary>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
    }
}

namespace Xamarin.Essentials
{
    public sealed class DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string name;
        DevicePlatform(string name) { this.name = name; }
        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");
        public bool Equals(DevicePlatform other) => other?.name == name;
        public override bool Equals(object obj) => Equals(obj as DevicePlatform);
        public override int GetHashCode() => name.GetHashCode();
        public static bool operator ==(DevicePlatform left, DevicePlatform right) => Equals(left, right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !Equals(left, right);
        public override string ToString() => name;
    }

    public static class DeviceInfo
    {
        public static string Model => Phone.Model;
        public static string Manufacturer => Phone.Manufacturer;
        public static DevicePlatform Platform => DevicePlatform.Android;
    }

    public struct DisplayInfo
    {
        public DisplayInfo(double width, double height) { Width = width; Height = height; }
        public double Width { get; }
        public double Height { get; }
    }

    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(Phone.DisplayWidth, Phone.DisplayHeight);
    }

    public static class Preferences
    {
        public static void Set(string key, string value) => Phone.Preferences[key] = value;
        public static void Set(string key, bool value) => Phone.Preferences[key] = value;
        public static string Get(string key, string defaultValue) => Phone.Preferences.TryGetValue(key, out var v) ? (string)v : defaultValue;
        public static bool Get(string key, bool defaultValue) => Phone.Preferences.TryGetValue(key, out var v) ? (bool)v : defaultValue;
        public static bool ContainsKey(string key) => Phone.Preferences.ContainsKey(key);
        public static void Remove(string key) => Phone.Preferences.Remove(key);
    }

    /// <summary>
    /// Values sit unencrypted in Phone.SecureStorage, unlike Xamarin.Essentials, which encrypts
    /// them with a key kept in the Android keystore.
    /// </summary>
    public static class SecureStorage
    {
        public static Task<string> GetAsync(string key) => Task.FromResult(Phone.SecureStorage.TryGetValue(key, out var v) ? v : null);

        public static Task SetAsync(string key, string value)
        {
            Phone.SecureStorage[key] = value;
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        /// <summary>
        /// Only records the address, unlike Xamarin.Essentials, which starts an activity to view
        /// it.
        /// </summary>
        public static Task OpenAsync(string uri)
        {
            Phone.OpenedUris.Add(uri);
            return Task.CompletedTask;
        }
    }

    public static class Platform
    {
        static Android.App.Activity activity;
        static int lastRequestCode;
        static readonly Dictionary<int, TaskCompletionSource<bool>> requests = new Dictionary<int, TaskCompletionSource<bool>>();

        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle) => Platform.activity = activity;

        /// <summary>Asks through the activity; the request ends when the activity hands the answers on here.</summary>
        internal static Task<bool> RequestPermissions(string[] permissions)
        {
            var request = new TaskCompletionSource<bool>();
            int requestCode = ++lastRequestCode;
            requests[requestCode] = request;
            activity.RequestPermissions(permissions, requestCode);
            return request.Task;
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            if (requests.TryGetValue(requestCode, out var request) && requests.Remove(requestCode))
                request.SetResult(grantResults.All(g => g == Android.Content.PM.Permission.Granted));
        }
    }

    public static partial class Permissions
    {
        /// <summary>The device's user answers: allowed unless the device was told to deny it.</summary>
        internal static bool Ask(string androidPermission)
        {
            bool granted = !Phone.DeniedPermissions.Contains(androidPermission);
            Phone.Permissions[androidPermission] = granted;
            return granted;
        }

        /// <summary>True when every runtime permission of the set is granted; the user is asked unless they all are.</summary>
        public static Task<bool> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            string[] runtime = new TPermission().RequiredPermissions.Where(p => p.isRuntime).Select(p => p.androidPermission).ToArray();
            if (runtime.All(p => Phone.Permissions.TryGetValue(p, out bool granted) && granted))
                return Task.FromResult(true);
            // Unlike Xamarin.Essentials, whose RequestAsync yields a PermissionStatus, this task
            // yields a bool. It stays pending until the activity hands the answers to
            // Platform.OnRequestPermissionsResult.
            return Platform.RequestPermissions(runtime);
        }

        public abstract class BasePermission
        {
            public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions => new (string, bool)[0];
        }

        public class BasePlatformPermission : BasePermission { }
    }
}

namespace MagicGradients
{
    public class GradientStop : BindableObject
    {
        public Color Color { get; set; }
        public float Offset { get; set; }
    }

    [ContentProperty(nameof(Stops))]
    public class LinearGradient : BindableObject
    {
        public double Angle { get; set; }
        public IList<GradientStop> Stops { get; } = new List<GradientStop>();
    }

    public class GradientView : View
    {
        public static readonly BindableProperty GradientSourceProperty =
            BindableProperty.Create(nameof(GradientSource), typeof(LinearGradient), typeof(GradientView));

        public LinearGradient GradientSource
        {
            get { return (LinearGradient)GetValue(GradientSourceProperty); }
            set { SetValue(GradientSourceProperty, value); }
        }
    }
}

namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init() { }
    }
}
