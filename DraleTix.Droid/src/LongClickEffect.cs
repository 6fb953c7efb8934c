/*
 * Android effect, registered as DraleTix.LongClickEffect, that turns native long presses into a
 * command taken from the Forms element. OnAttached and OnDetached subscribe and unsubscribe
 * HandleLongClick on the same view, guarded by a shared flag.
 */
using System;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ResolutionGroupName("DraleTix")]
[assembly: Xamarin.Forms.ExportEffect(typeof(LongClickEffect), "LongClickEffect")]

public class LongClickEffect : PlatformEffect
{
    /// <summary>
    /// Guards against subscribing twice, which would run the command twice per press.
    /// </summary>
    bool isAttached;

    public static void RunStartupChecks()
    {
    }

    protected override void OnAttached()
    {
        if (isAttached)
            return;

        try
        {
            // Without a native control, the container receives the press instead.
            if (Control != null)
            {
                Control.LongClickable = true;
                Control.LongClick += HandleLongClick;
            }
            else
            {
                Container.LongClickable = true;
                Container.LongClick += HandleLongClick;
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine("Cannot attach handler: " + ex.Message);
        }

        isAttached = true;
    }


    void HandleLongClick(object sender, Android.Views.View.LongClickEventArgs e)
    {
        Console.WriteLine("Invoking long click command");
        // Both lookups read from Element, and nothing runs when no command is attached.
        ElementCommands.GetLongCommand(Element)?.Execute(ElementCommands.GetCommandParameter(Element));
    }

    protected override void OnDetached()
    {
        if (!isAttached)
            return;

        try
        {
            // This must pick the same view as OnAttached, or the handler never comes off.
            if (Control != null)
            {
                Control.LongClickable = true;
                Control.LongClick -= HandleLongClick;
            }
            else
            {
                Container.LongClickable = true;
                Container.LongClick -= HandleLongClick;
            }
        }
        catch (Exception)
        {
        }

        isAttached = false;
    }

}
