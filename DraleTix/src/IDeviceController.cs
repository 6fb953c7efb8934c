public interface IDeviceController
{
    void Open();
    void Disconnect();
    void Stop();
    /// <summary>
    /// Only IsReady and GetCount report anything back; the other calls return no result.
    /// </summary>
    bool IsReady();
    void Restart();
    int GetCount();
    void Calibrate();
}
