/*
 * Exported, history-less, single-top activity that receives browser redirects using the n2fmobile
 * scheme and passes them to MAUI's WebAuthenticator through the inherited callback activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Microsoft.Maui.Authentication;

namespace obsario.Mobile.Droid.Views.Authentication
{
    [Activity(
        NoHistory = true,
        LaunchMode = LaunchMode.SingleTop,
        Exported = true)]
    [IntentFilter(new[] { Intent.ActionView },
        Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
        DataScheme = "n2fmobile")]
    public class WebAuthenticationCallbackView : WebAuthenticatorCallbackActivity
    {
    }
}
