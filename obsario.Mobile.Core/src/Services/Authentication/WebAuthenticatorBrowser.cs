/*
 * Adapts the platform's WebAuthenticator to the OIDC client's browser interface. It runs the login
 * in the system authenticator and rebuilds a URL from the returned properties for the client to
 * parse.
 */
using Microsoft.Maui.ApplicationModel;
using IdentityModel.OidcClient.Browser;
using Microsoft.Maui.Authentication;
using System.Web;

namespace obsario.Mobile.Core.Services.Authentication;

internal class WebAuthenticatorBrowser : IBrowser
{
    public async Task<BrowserResult> InvokeAsync(BrowserOptions options, CancellationToken cancellationToken = default)
    {
        try
        {
            var startUri = new Uri(options.StartUrl);
            var callbackUri = new Uri(options.EndUrl);
            var authResult = await WebAuthenticator.AuthenticateAsync(startUri, callbackUri);

            // The client expects a response URL, so the callback properties are appended to the
            // start URL.
            var result = _ToRawIdentityUrl(options.StartUrl, authResult);
            return new BrowserResult()
            {
                Response = result
            };
        }
        catch(Exception ex)
        {
            // Any failure, including the user dismissing the authenticator, is reported as
            // UnknownError with the exception text.
            return new BrowserResult
            {
                ResultType = BrowserResultType.UnknownError,
                Error = ex.ToString()
            };
        }
    }

    private static string _ToRawIdentityUrl(string redirectUrl, WebAuthenticatorResult authResult)
    {
        // Skips each key=value pair already present in the start URL. Each kept pair gets its own
        // leading "&", so with new pairs code=c and state=s the result is the start URL followed
        // by "&&code=c&state=s".
        var parameters = authResult.Properties.Select(pair => pair.Key + "=" + pair.Value)
            .Where(parameter => !redirectUrl.Contains(parameter))
            .Aggregate(string.Empty, (current, parameter) => current + ("&" + parameter));
        return redirectUrl + "&" + parameters;
    }
}
