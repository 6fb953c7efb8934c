/*
 * Mutable set of session fields: success flag, token, host-side UUID, application id, encryption
 * key, host name, process state, channel mode and retry count. Properties are bare get/set pairs
 * with no validation, so strings start null and any value is stored as given.
 */
using System;

public class SessionInfo
{
    private bool success; 

    private String token; 

    private String uuidFromHost; 

    private String applicationId; 

    private String encryptionKey; 

    private String hostName; 

    /// <summary>
    /// Starts as Idle, the zero state, until assigned.
    /// </summary>
    private ProcessState statusCode; 

    private ChannelMode mode; 

    /// <summary>
    /// Starts at zero; negative counts are accepted.
    /// </summary>
    private int retryCount; 

    public bool Success { get { return success; } set { success = value; } } 

    public String Token { get { return token; } set { token = value; } } 

    public String UuidFromHost { get { return uuidFromHost; } set { uuidFromHost = value; } } 

    public String ApplicationId { get { return applicationId; } set { applicationId = value; } } 

    public String EncryptionKey { get { return encryptionKey; } set { encryptionKey = value; } } 

    public String HostName { get { return hostName; } set { hostName = value; } } 

    public ProcessState StatusCode { get { return statusCode; } set { statusCode = value; } }

    public ChannelMode Mode { get { return mode; } set { mode = value; } }

    public int RetryCount { get { return retryCount; } set { retryCount = value; } }
}
