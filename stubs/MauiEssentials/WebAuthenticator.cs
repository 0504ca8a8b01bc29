// Stands in for Microsoft.Maui.Authentication.WebAuthenticator. There is no browser here: the sign-in
// start page is fetched and its redirects followed until one reaches the callback address; the callback's
// query and fragment parameters are the result. A page that waits for the user ends as a cancelled sign-in.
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

        public static async Task<WebAuthenticatorResult> AuthenticateAsync(Uri url, Uri callbackUrl)
        {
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
