/*
 * Derives an 11-character hash from the package name and its first signing signature. The text
 * "packageName signature" is hashed with SHA-256 in UTF-8, and the digest is cut to 9 bytes. Those
 * bytes are Base64-encoded without padding or wrapping, then cut to 11 characters. Returns null if
 * SHA-256 is unavailable.
 */
using Android.Content;
using Android.Content.PM;
using System.Linq;
using Java.Security;
using Android.Util;

public class AppHashGenerator
{
    static string HASH_TYPE = "SHA-256";
    static int NUM_HASHED_BYTES = 9;
    static int NUM_BASE64_CHAR = 11;
    private static string getSignature(Context context)
    {
        // Uses only the first signature; First() throws if the array is empty.
        return context.PackageManager.GetPackageInfo(context.PackageName, PackageInfoFlags.Signatures).Signatures.First().ToCharsString();
    }
    public string ComputeAppHash(Context context)
    {
        string appHash = null;

        var signature = getSignature(context);
        var appInfo = context.PackageName + " " + signature;
        try
        {
            var messageDigest = MessageDigest.GetInstance(HASH_TYPE);
            messageDigest.Update(System.Text.Encoding.UTF8.GetBytes(appInfo));
            var hashSignature = messageDigest.Digest();
            hashSignature = Java.Util.Arrays.CopyOfRange(hashSignature, 0, NUM_HASHED_BYTES);
            // 9 bytes are 72 bits, which is 12 Base64 characters with no padding; Substring keeps
            // the first 11.
            appHash = Base64.EncodeToString(hashSignature, Base64Flags.NoPadding | Base64Flags.NoWrap).Substring(0, NUM_BASE64_CHAR);
        }
        catch (Java.Security.NoSuchAlgorithmException)
        {
            appHash = null;
        }

        return appHash;
    }

}
