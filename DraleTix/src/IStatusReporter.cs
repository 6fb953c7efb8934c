public interface IStatusReporter
{
    /// <summary>
    /// Status is exposed only as text; clearing it is a separate call.
    /// </summary>
    string GetStatusText();
    void ClearStatus();
}
