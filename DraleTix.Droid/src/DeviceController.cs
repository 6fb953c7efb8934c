/*
 * Launches Android system settings screens for this app and answers device queries. Every screen
 * goes through Start, which calls StartActivity on the activity held by CrossCurrentActivity, so a
 * current activity must exist when a settings page is opened. The app details page is addressed by
 * a package: URI, while the notification page receives the package name as an extra. IsBluetoothOn
 * reads false when the device has no default adapter.
 */
using System;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Provider;
using Plugin.CurrentActivity;

/// <summary>
/// Opens the app's system settings pages on the current activity, and reports the SDK level and whether
/// Bluetooth is on.
/// </summary>
public class DeviceController : IDeviceController
{
    public void OpenAppSettings()
    {
        Start(new Intent(Settings.ActionApplicationDetailsSettings).SetData(Android.Net.Uri.Parse("package:" + Android.App.Application.Context.PackageName)));
    }

    public void OpenNotificationSettings()
    {
        Start(new Intent(Settings.ActionAppNotificationSettings).PutExtra(Settings.ExtraAppPackage, Android.App.Application.Context.PackageName));
    }

    public void OpenBatterySettings()
    {
        Start(new Intent(Settings.ActionIgnoreBatteryOptimizationSettings));
    }

    public bool IsBluetoothOn()
    {
        return BluetoothAdapter.DefaultAdapter?.IsEnabled == true;
    }

    public int GetSdkLevel()
    {
        // SdkInt is an enum of API levels, and the cast yields its number; for example, API level
        // 29 gives 29.
        return (int)Build.VERSION.SdkInt;
    }

    public void Restart()
    {
        throw new NotSupportedException();
    }

    public void Calibrate()
    {
        throw new NotSupportedException();
    }

    private static void Start(Intent intent)
    {
        CrossCurrentActivity.Current.Activity.StartActivity(intent);
    }
}
