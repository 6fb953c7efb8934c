/// <summary>
/// Four connection phases numbered from one; zero, the default value, names none of them.
/// </summary>
public enum ConnectionState
{
    Idle = 1,
    Connecting = 2,
    Connected = 3,
    Faulted = 4,
}
