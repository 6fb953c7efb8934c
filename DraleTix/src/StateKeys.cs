/// <summary>
/// Declares string constants, each equal to its own field name, so callers share one exact
/// spelling.
/// </summary>
public class StateKeys
{
    public const string AppJustOpened = "AppJustOpened";
    public const string Authenticate = "Authenticate";
    public const string Title = "Title";
    public const string Language = "Language";
    public const string PinCodeReceiver = "PinCodeReceiver";
    public const string Doors = "Doors";
}
