/*
 * Plain holder pairing a label with a time, read and written through get and set methods.
 */
using System;

public class LabelHolder
{
    private string label;

    /// <summary>
    /// Stays DateTime.MinValue until SetTimestamp is called.
    /// </summary>
    private DateTime timestamp;

    public string GetLabel()
    {
        return label;
    }

    public void SetLabel(string value)
    {
        label = value;
    }

    public DateTime GetTimestamp()
    {
        return timestamp;
    }

    public void SetTimestamp(DateTime value)
    {
        timestamp = value;
    }
}
