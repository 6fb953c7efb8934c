/// <summary>
/// Seventeen public string constants, each holding a value spelled exactly like its own name, so
/// code can pass or compare them as message keys by value. Being const, their values are copied
/// into any code that reads them when it is compiled, so changing a value needs that code rebuilt
/// too.
/// </summary>
public class BleMessages
{
    public const string StartBleService = "StartBleService";

    public const string StopBleService = "StopBleService";

    public const string ResetRereadDelay = "ResetRereadDelay";

    public const string TriggerRereadDelay = "TriggerRereadDelay";

    public const string NotificationClicked = "NotificationClicked";

    public const string ConnectionStarted = "ConnectionStarted";

    public const string ConnectionDisconnected = "ConnectionDisconnected";

    public const string ConnectionSuccessful = "ConnectionSuccessful";

    public const string ConnectionTimeout = "ConnectionTimeout";

    public const string BLEChangeState = "BLEChangeState";

    public const string SystemBLEClosed = "SystemBLEClosed";

    public const string SendNotificationToHomePage = "SendNotificationToHomePage";

    public const string UpdateNotificationOnHomePage = "UpdateNotificationOnHomePage";

    public const string ReceivedOTP = "ReceivedOTP";

    public const string RemoveNotificationFromHomePage = "RemoveNotificationFromHomePage";

    public const string MobileIDLongPressed = "MobileIDLongPressed";

    public const string RemoveMobileID = "RemoveMobileID";
}
