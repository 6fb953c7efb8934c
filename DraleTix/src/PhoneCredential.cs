/*
 * Mutable telephone-and-PIN pair with a colon-joined text form.
 */
using System;

public class PhoneCredential
{
    private String pin; 

    private String telephone; 

    public String Pin { get { return pin; } set { pin = value; } } 

    public String Telephone { get { return telephone; } set { telephone = value; } } 

    /// <summary>
    /// Telephone 123 and PIN 45 give 123:45; a null part contributes empty text.
    /// </summary>
    public override String ToString ()
    {
        return this.Telephone + ":" + this.Pin; 
    }
}
