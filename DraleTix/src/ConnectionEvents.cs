/// <summary>
/// Four string constants naming connection phases, each value matching its name.
/// </summary>
public class ConnectionEvents
{
    public const string Start = "Start";

    public const string Disconnect = "Disconnect";

    public const string Successful = "Successful";

    public const string Timeout = "Timeout";
}
