// Stands in for Microsoft.Maui.Authentication.WebAuthenticatorCallbackActivity, the Android activity of MAUI
// Essentials that a browser redirect to the app's callback scheme opens. WebAuthenticator (stubs/MauiEssentials)
// follows the sign-in redirects itself here, so the activity only keeps the callback address it was opened with
// and closes, as the real one does once it has handed the address on.
using Android.App;
using Android.OS;

namespace Microsoft.Maui.Authentication
{
    public class WebAuthenticatorCallbackActivity : Activity
    {
        /// <summary>The last callback address an activity of this kind was opened with.</summary>
        public static System.Uri LastCallbackUri { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var data = Intent?.Data?.ToString();
            if (data != null && System.Uri.TryCreate(data, System.UriKind.Absolute, out var uri))
                LastCallbackUri = uri;
            Finish();
        }
    }
}
