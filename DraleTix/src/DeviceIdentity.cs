/*
 * Mutable holder pairing a device UUID string with a telephone string; both start null.
 */
using System;

public class DeviceIdentity
{
    private String uuid; 

    private String telephone; 

    public String Uuid { get { return uuid; } set { uuid = value; } } 

    public String Telephone { get { return telephone; } set { telephone = value; } }
}
