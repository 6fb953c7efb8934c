/*
 * Implements IStatusReporter with the SMS Retriever API: it computes the app hash that messages
 * must contain, and starts listening.
 */
using Android.Gms.Auth.Api.Phone;

public class SmsRetrieverHelper : IStatusReporter
{
    public string GetAppSignatureHash()
    {
        return new AppHashGenerator().ComputeAppHash(global::Android.App.Application.Context);
    }

    public void StartSmsListener()
    {
        var task = SmsRetriever.GetClient(global::Android.App.Application.Context);
        task.StartSmsRetriever();
    }
}
