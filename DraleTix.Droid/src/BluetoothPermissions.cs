/*
 * Declares the Bluetooth scan and connect permissions, both requested at runtime, as a
 * Xamarin.Essentials permission that can be checked or requested.
 */
using Android;
using System.Collections.Generic;
using static Xamarin.Essentials.Permissions;

public class BluetoothPermissions : BasePlatformPermission
{
    public override (string androidPermission, bool isRuntime)[] RequiredPermissions =>
        new List<(string androidPermission, bool isRuntime)>
        {
            (Manifest.Permission.BluetoothScan, true),
            (Manifest.Permission.BluetoothConnect, true),
        }.ToArray();
}
