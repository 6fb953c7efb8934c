/*
 * Holds one mobile ID's registration data as plain get/set properties that raise no change
 * notifications, and offers a long-press command that broadcasts text taken from the pressed row's
 * layout through MessagingCenter.
 */
using System;
using Xamarin.Forms;

public class MobileIdViewModel
{
    string _sender;
    DateTime _registerDate;
    string _registerDateString;
    string _pinCode;
    byte[] _encryptionKey;
    string _applicationId;
    string _uuid;
    UuidKind _uuidType;
    int _uuidBitLength;

    public MobileIdViewModel()
    {
        // The command is created here because LongPressCommand has only a getter and cannot be
        // assigned later.
        LongPressCommand = new Command(OnLongPress);
    }

    void OnLongPress(object row)
    {
        // The row must be a Grid whose second child is a Grid whose second child is a Label;
        // otherwise the cast gives null or the index is out of range, and an exception is thrown.
        MessagingCenter.Send((((row as Grid).Children[1] as Grid).Children[1] as Label).Text, BleMessages.MobileIDLongPressed);
    }

    public string sender
    {
        get { return _sender; }
        set { _sender = value; }
    }

    public DateTime registerDate
    {
        get { return _registerDate; }
        set { _registerDate = value; }
    }

    public string registerDateString
    {
        get { return _registerDateString; }
        set { _registerDateString = value; }
    }

    public string pinCode
    {
        get { return _pinCode; }
        set { _pinCode = value; }
    }

    public byte[] encryptionKey
    {
        get { return _encryptionKey; }
        // The setter stores the caller's array reference, so later changes to that array show
        // through this property.
        set { _encryptionKey = value; }
    }

    public string applicationId
    {
        get { return _applicationId; }
        set { _applicationId = value; }
    }

    public string Uuid
    {
        get { return _uuid; }
        set { _uuid = value; }
    }

    public UuidKind uuidType
    {
        get { return _uuidType; }
        set { _uuidType = value; }
    }

    public int uuidBitLength
    {
        get { return _uuidBitLength; }
        set { _uuidBitLength = value; }
    }

    public Command LongPressCommand { get; }
}
