public interface ILogSink
{
    void SetStatusBarColor(string colorKey);
    void SetNavigationBarColor(string colorKey);
    /// <summary>
    /// True gives the status bar dark icons; false clears that again.
    /// </summary>
    void SetStatusBarIconsDark(bool value);
    void ShowToast(string message);
}
