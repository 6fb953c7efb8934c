/*
 * Sets Android system bar appearance from Xamarin.Forms code and shows short toasts. Bar colors
 * come from Xamarin.Forms application resources looked up by key. They are converted to Android
 * colors and applied to the current activity's window through the CurrentActivity plugin.
 */
using Android.Content;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

public class StatusBarHelper : ILogSink
{
    public void SetNavigationBarColor(string colorKey)
    {
        // Window bar colors need Lollipop (API 21); on older versions the call does nothing.
        if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
        {
            return;
        }

        Application.Current.Resources.TryGetValue(colorKey, out object colorObject);

        Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.Window.SetNavigationBarColor(
            ((Color)colorObject).ToAndroid());
    }

    public void SetStatusBarColor(string colorKey)
    {
        if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
        {
            return;
        }

        Application.Current.Resources.TryGetValue(colorKey, out object colorObject);

        Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.Window.SetStatusBarColor(
            ((Color)colorObject).ToAndroid());
    }

    public void SetStatusBarIconsDark(bool value)
    {
        // The light status bar flag needs Marshmallow (API 23). True gives dark icons, and false
        // clears every visibility flag.
        if (Build.VERSION.SdkInt < BuildVersionCodes.M)
        {
            return;
        }

        Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.Window.DecorView.SystemUiVisibility = (value ?
            (Android.Views.StatusBarVisibility)Android.Views.SystemUiFlags.LightStatusBar : 0);
    }

    public void ShowToast(string message)
    {
        Android.Widget.Toast.MakeText(Android.App.Application.Context, message, Android.Widget.ToastLength.Short).Show();
    }
}
