using FFImageLoading.Forms;
using DraleTix.Resources;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace DraleTix.Views
{
    public partial class OnboardingPage : ContentPage
    {
        private async void OnLastOnboardingViewAppearing(object sender, EventArgs e)
        {
            // 1. Check location permission
            var locationStatus = await permissions.CheckPermissionStatusAsync(Plugin.Permissions.Abstractions.Permission.Location);
            // On iOS the status is still checked, but nothing after this runs.
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                return;
            }

            if (locationStatus == Plugin.Permissions.Abstractions.PermissionStatus.Granted)
            {
                // A grant ends here without opening the app settings or setting isInitialized.
                DependencyService.Get<ILogSink>().ShowToast(Strings.permitted);
                return;
            }

            // 2. Open the app settings once the permission has been requested
            if (isInitialized)
            {
                // Reached only on appearances after a request has been made and permission is
                // still not granted.
                DependencyService.Get<IDeviceController>().OpenAppSettings();
                return;
            }

            // 3. Request location permission
            if (DependencyService.Get<IDeviceController>().GetSdkLevel() < 30)
            {
                // Below SDK level 30 this asks for always-on access; from 30 on only for
                // while-in-use.
                await permissions.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.LocationAlways);
            }
            else
            {
                await permissions.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.LocationWhenInUse);
            }

            // Set after the request completes, whatever the user answers, so the next appearance
            // without a grant opens the app settings instead of asking again.
            isInitialized = true;
        }

        private sealed partial class CarouselItemsHolder
        {
            internal object[] Items;
            internal OnboardingPage Page;
        }
    }
}
