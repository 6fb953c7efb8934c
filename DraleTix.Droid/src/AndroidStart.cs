using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ResolutionGroupName("DraleTix")]
[assembly: Xamarin.Forms.ExportEffect(typeof(LongClickEffect), "LongClickEffect")]

/// <summary>
/// Started service with no binding; it only posts a status notification and keeps no state between
/// starts.
/// </summary>
[Service(Exported = false)]
public class NotificationService3 : Service
{
    public override Android.OS.IBinder OnBind(Intent intent)
    {
        return null;
    }

    public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
    {
        NotificationManager notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
        NotificationService2 notification = new NotificationService2();
        var build = notification.CreateOngoingNotification();
        // Reusing the fixed id 10000 replaces the previous notification instead of stacking a new
        // one on every start.
        notificationManager.Notify(10000, build);
        // NotSticky: if the process is killed, Android does not recreate the service until it is
        // started again.
        return StartCommandResult.NotSticky;
    }
}


public class LongClickEffect : PlatformEffect
{
    bool isAttached;

    public static void RunStartupChecks()
    {
    }

    protected override void OnAttached()
    {
        // Guards against subscribing HandleLongClick twice, which would run the command twice per
        // press.
        if (isAttached)
            return;

        try
        {
            // Falls back to Container when the element has no native Control, so the handler
            // attaches to whichever view exists.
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
        // Does nothing when no long command is bound to the element.
        ElementCommands.GetLongCommand(Element)?.Execute(ElementCommands.GetCommandParameter(Element));
    }

    protected override void OnDetached()
    {
        if (!isAttached)
            return;

        try
        {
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
