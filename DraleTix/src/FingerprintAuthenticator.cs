/*
 * Runs one fingerprint check from caller texts through the cross-platform fingerprint plugin and
 * reduces the outcome to true or false.
 */
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

public class FingerprintAuthenticator
{
    public async Task<bool> AuthenticateAsync(string reasonText,
                                              string cancelText = null,
                                              string fallbackTitle = null,
                                              string tooFastTitle = null,
                                              string description = "")
    {
        // Lets the user use an alternative to the fingerprint and skips the extra confirmation
        // step after a match.
        var request = new AuthenticationRequestConfiguration(description, reasonText)
        {
            CancelTitle = cancelText,
            FallbackTitle = fallbackTitle,
            AllowAlternativeAuthentication = true,
            ConfirmationRequired = false
        };
        // Null texts go to the plugin as given.
        request.HelpTexts.MovedTooFast = tooFastTitle;
        var result = await CrossFingerprint.Current.AuthenticateAsync(request);
        // Any other outcome, such as a cancel or a failed match, yields false.
        return result.Authenticated;
    }
}
