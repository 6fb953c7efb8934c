/// <summary>
/// Two-state switch; Disabled is zero, so unset fields default to it.
/// </summary>
public enum ChannelMode
{
    Disabled,
    Enabled
}
