// Stands in for Microsoft.Maui.Authentication.WebAuthenticator. The sign-in opens in the phone's browser (Browser,
// set by the host): the user signs in on its pages until a redirect reaches the callback address; leaving the browser
// cancels. Without a browser the start page's redirects are followed, and a page that waits for the user ends as a
// cancelled sign-in. The callback's query and fragment parameters are the result.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Microsoft.Maui.Authentication
{
    public class WebAuthenticatorResult
    {
        public WebAuthenticatorResult(Uri callbackUrl)
        {
            foreach (var part in new[] { callbackUrl.Query, callbackUrl.Fragment })
            {
                foreach (var pair in part.TrimStart('?', '#').Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    var kv = pair.Split('=', 2);
                    Properties[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : string.Empty;
                }
            }
        }

        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
    }

    public static class WebAuthenticator
    {
        const int MaxRedirects = 20;

        /// <summary>The phone's browser: opens the start address and ends with the callback address reached (cancelled when the user leaves).</summary>
        public static Func<Uri, Uri, Task<Uri>> Browser { get; set; }

        public static async Task<WebAuthenticatorResult> AuthenticateAsync(Uri url, Uri callbackUrl)
        {
            if (Browser != null)
                return new WebAuthenticatorResult(await Browser(url, callbackUrl));
            using var handler = new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() };
            using var client = new HttpClient(handler);
            var next = url;
            for (var i = 0; i < MaxRedirects; i++)
            {
                if (isCallback(next, callbackUrl))
                    return new WebAuthenticatorResult(next);
                using var response = await client.GetAsync(next);
                var location = response.Headers.Location;
                if ((int)response.StatusCode / 100 != 3 || location == null)
                    throw new TaskCanceledException($"sign-in stopped at {next} ({(int)response.StatusCode}) before reaching {callbackUrl}");
                next = location.IsAbsoluteUri ? location : new Uri(next, location);
            }
            throw new TaskCanceledException($"too many redirects before reaching {callbackUrl}");
        }

        static bool isCallback(Uri candidate, Uri callbackUrl)
        {
            return string.Equals(candidate.Scheme, callbackUrl.Scheme, StringComparison.OrdinalIgnoreCase)
                && string.Equals(candidate.Authority, callbackUrl.Authority, StringComparison.OrdinalIgnoreCase)
                && string.Equals(candidate.AbsolutePath.TrimEnd('/'), callbackUrl.AbsolutePath.TrimEnd('/'), StringComparison.Ordinal);
        }
    }
}
