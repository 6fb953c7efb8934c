public interface IPairingSession
{
    /// <summary>
    /// The timeout's unit is not fixed by this contract; SendCredentials repeats the credentials.
    /// </summary>
    void BeginPairing(string deviceId, string userName, string password, int timeout, string parameters);
    void SendCredentials(string deviceId, string userName, string password);
    void SelectDevice(string deviceId);
    void CancelPairing();
}
