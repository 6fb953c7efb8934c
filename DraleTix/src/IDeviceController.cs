public interface IDeviceController
{
    void OpenAppSettings();
    void OpenNotificationSettings();
    void OpenBatterySettings();
    /// <summary>
    /// Only IsBluetoothOn and GetSdkLevel report anything back; the other calls return no result.
    /// </summary>
    bool IsBluetoothOn();
    void Restart();
    int GetSdkLevel();
    void Calibrate();
}
