using System.Windows.Input;
using Xamarin.Forms;

/// <summary>
/// Attached long-press command and its parameter, read by the platform's long-click effect.
/// </summary>
public static class ElementCommands
{
    public static readonly BindableProperty LongCommandProperty =
        BindableProperty.CreateAttached("LongCommand", typeof(ICommand), typeof(ElementCommands), null);

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(ElementCommands), null);

    public static ICommand GetLongCommand(BindableObject view)
    {
        return (ICommand)view.GetValue(LongCommandProperty);
    }

    public static object GetCommandParameter(BindableObject view)
    {
        return view.GetValue(CommandParameterProperty);
    }

    public static void SetCommandParameter(BindableObject view, object value)
    {
        view.SetValue(CommandParameterProperty, value);
    }
}

/// <summary>
/// Resolves to the platform's LongClickEffect, exported under the DraleTix group.
/// </summary>
public class LongPressEffect : RoutingEffect
{
    public LongPressEffect() : base("DraleTix.LongClickEffect")
    {
    }
}
