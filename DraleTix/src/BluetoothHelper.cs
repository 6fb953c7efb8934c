using Xamarin.Forms;

/// <summary>
/// One instance for the app; the Bluetooth state comes from the platform's device controller.
/// </summary>
public class BluetoothHelper
{
    private static BluetoothHelper instance;

    public static BluetoothHelper GetInstance()
    {
        return instance ?? (instance = new BluetoothHelper());
    }

    public bool IsBluetoothOn()
    {
        return DependencyService.Get<IDeviceController>().IsBluetoothOn();
    }
}
