public interface ILogSink
{
    void WriteInfo(string message);
    void WriteWarning(string message);
    /// <summary>
    /// Verbosity is a switch on the whole sink, not a level per message.
    /// </summary>
    void SetVerbose(bool verbose);
    void WriteError(string message);
}
