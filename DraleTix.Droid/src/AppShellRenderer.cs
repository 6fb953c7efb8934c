/*
 * Registers CustomShellRenderer as the Android renderer for AppShell. Its toolbar tracker leaves
 * ResetAppearance and SetAppearance empty, so this tracker applies no ShellAppearance colours to
 * the toolbar. MeasureTextWidth measures a string with the default paint of a new TextView.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Graphics;
using Rect = Android.Graphics.Rect;
using Android.Widget;
using AndroidX.AppCompat.Widget;

[assembly: ExportRenderer(typeof(AppShell), typeof(CustomShellRenderer))]

public class CustomShellRenderer : ShellRenderer
{
	public CustomShellRenderer(Context context) : base(context)
	{
	}

	protected override IShellToolbarAppearanceTracker CreateToolbarAppearanceTracker()
	{
		// The assembly attribute binds this renderer to AppShell, so Element is expected to be
		// one.
		return new ShellToolbarAppearanceTracker((AppShell)this.Element);
	}
}

public class ShellToolbarAppearanceTracker : IShellToolbarAppearanceTracker
{
	readonly AppShell _appShell;

	public ShellToolbarAppearanceTracker(AppShell appShell)
	{
		_appShell = appShell;
	}

	public void Dispose()
	{
	}

	public void ResetAppearance(AndroidX.AppCompat.Widget.Toolbar toolbar, IShellToolbarTracker toolbarTracker)
	{
	}

	public void SetAppearance(AndroidX.AppCompat.Widget.Toolbar toolbar, IShellToolbarTracker toolbarTracker, ShellAppearance appearance)
	{
	}

	public double MeasureTextWidth(string text)
    {
		Rect bounds = new Rect();

		TextView textView = new TextView(Forms.Context);
		textView.Paint.GetTextBounds(text, 0, text.Length, bounds);

		// GetTextBounds gives the tight glyph box in pixels; its integer width is widened to
		// double.
		return bounds.Width();
	}
}
