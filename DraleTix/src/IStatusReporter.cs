public interface IStatusReporter
{
    /// <summary>
    /// An SMS reaches the listener that StartSmsListener starts only when it carries this hash.
    /// </summary>
    string GetAppSignatureHash();
    void StartSmsListener();
}
