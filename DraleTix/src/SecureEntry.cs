/*
 * Entry subclass with no added behavior; its constructor only runs the base one.
 */
using Xamarin.Forms;

public class SecureEntry : Entry
{
    public SecureEntry()
    {
    }
}
