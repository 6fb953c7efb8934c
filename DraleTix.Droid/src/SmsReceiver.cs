/*
 * Handles SMS Retriever broadcasts. Only the SMS_RETRIEVED action with extras is processed. When
 * the status code is Success, the message text is published through MessagingCenter under
 * BleMessages.ReceivedOTP. Every other status is ignored.
 */
using Android.Content;
using System;
using Android.App;
using Android.Gms.Auth.Api.Phone;
using Android.Gms.Common.Apis;
using Xamarin.Forms;
using Android.OS;
using Xamarin.Forms.PlatformConfiguration;

//Make sure to verify the status in onReceive() to ensure that the SMS was delivered before starting the confirmation UX.

[BroadcastReceiver(Enabled = true, Exported = false)]         
[IntentFilter(new[] { "com.google.android.gms.auth.api.phone.SMS_RETRIEVED" })]
public class SmsReceiver : BroadcastReceiver
{
    public override void OnReceive(Context context, Intent intent)
    {
        if (intent.Action != SmsRetriever.SmsRetrievedAction) return;

        var extras = intent.Extras;
        if (extras == null) return;
        var status = (Statuses)extras.Get(SmsRetriever.ExtraStatus);

        switch ((int)status.StatusCode)
        {
            case CommonStatusCodes.Success:
                System.Console.WriteLine("Rennovia - SMS received");
                // The SMS text is passed as the sender argument, so subscribers registered with
                // Subscribe<string> receive it as the sender.
                MessagingCenter.Send<string>((string)extras.Get(SmsRetriever.ExtraSmsMessage), BleMessages.ReceivedOTP);
                break;
            default:
                break;
        }
    }
}
