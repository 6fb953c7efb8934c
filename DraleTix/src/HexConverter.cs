/*
 * Converts a hex string to bytes, two digits per byte.
 */
using System;
using System.Globalization;

public static class HexConverter
{
    public static byte[] HexToBytes(string hex)
    {
        // Odd lengths throw here, and non-hex digits make byte.Parse throw.
        if (hex.Length % 2 != 0)
        {
            throw new ArgumentException();
        }

        byte[] arr = new byte[hex.Length >> 1];

        for (int i = 0; i < arr.Length; ++i)
        {
            // For example, "0aFF" gives 0x0A, 0xFF.
            arr[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);

        }
        return arr;
    }
}
