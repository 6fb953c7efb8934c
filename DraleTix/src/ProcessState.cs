/// <summary>
/// Eight lifecycle states; Idle is zero, so unset fields default to it.
/// </summary>
public enum ProcessState
{
    Idle,
    Queued,
    Running,
    Paused,
    Completed,
    Failed,
    Cancelled,
    TimedOut
}
