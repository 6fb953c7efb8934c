/// <summary>
/// Initializes the Xamarin Community Toolkit helpers through XCT.Init when InitializeToolkit is
/// called.
/// </summary>
internal sealed class ToolkitInitializer
{
    public void InitializeToolkit()
    {
        Xamarin.CommunityToolkit.Helpers.XCT.Init();
    }
}
