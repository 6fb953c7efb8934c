public interface IPairingSession
{
    /// <summary>
    /// A tap on a security-level-3 notification asks for a fingerprint first; lower levels are acknowledged at once.
    /// </summary>
    void ShowSecurityNotification(string title, string message, string deviceId, int securityLevel, string channelId);
    void ShowNotification(string message, string deviceId, string channelId);
    void CancelNotification(string deviceId);
    void CancelAllNotifications();
}
