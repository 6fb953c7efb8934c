/*
 * Bound to a page, this subscribes it to OTP messages on Android, starts an SMS listener and logs
 * the URL-encoded app signature hash. The first integer token in each received message opens an
 * IdRegisterPage. Unsubscribe using the same subscriber object.
 */
#nullable disable
internal class OtpSubscriber
{
  public void SubscribeToOtp(object subscriber, Xamarin.Forms.NavigableElement page)
  {
    OtpSubscriber.OtpMessageHandler handler = new OtpSubscriber.OtpMessageHandler();
    handler.Element = page;
    // On other platforms it returns before subscribing, so no OTP navigation occurs.
    if (Xamarin.Forms.Device.RuntimePlatform != Xamarin.Forms.Device.Android)
      return;
    Xamarin.Forms.MessagingCenter.Subscribe<string>(subscriber, BleMessages.ReceivedOTP, handler.HandleOtp);
    Xamarin.Forms.DependencyService.Get<IStatusReporter>().StartSmsListener();
    string hashKey = System.Web.HttpUtility.UrlEncode(Xamarin.Forms.DependencyService.Get<IStatusReporter>().GetAppSignatureHash());
    System.Console.WriteLine("Session2 - Hashkey: " + hashKey);
  }

  public void UnsubscribeFromOtp(object subscriber) => Xamarin.Forms.MessagingCenter.Unsubscribe<string>(subscriber, BleMessages.ReceivedOTP);

  private sealed class OtpMessageHandler
  {
    public Xamarin.Forms.NavigableElement Element;

    internal void HandleOtp(string message)
    {
      System.Console.WriteLine("Session2 - Received OTP: ");
      // Split() breaks on whitespace; "Your code 4821 expires" yields "4821".
      foreach (string word in message.Split())
      {
        if (!int.TryParse(word, out int _))
          continue;
        System.Console.WriteLine("Session2 - OTP: " + word);
        this.Element.Navigation.PushAsync(new IdRegisterPage(word));
        // Only the first integer token pushes a page.
        break;
      }
    }
  }
}
