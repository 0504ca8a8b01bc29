/*
 * Attaches the web app session cookie to each request and deals with an expired session. The
 * cookie comes from IWebAppAuthenticationService, which signs in when it holds no valid cookie. On
 * a 401 the service's cookie is cleared and a fresh one is fetched. The request is then sent again
 * exactly once, and that second response is returned whatever its status.
 */
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using obsario.Mobile.Core.Helpers.Http;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler
{
    /// <summary>
    /// Adds the web app session cookie; on 401 the cookie is dropped and the request sent once more
    /// with a fresh one.
    /// </summary>
    public class AuthCookieDelegatingHandler : System.Net.Http.DelegatingHandler
    {
        private readonly IWebAppAuthenticationService authenticationService;

        public AuthCookieDelegatingHandler(IWebAppAuthenticationService authenticationService)
        {
            this.authenticationService = authenticationService;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // May wait while the service signs in, or while another caller's sign-in finishes.
            var cookie = await authenticationService.GetValidCookieAsync();
            HttpRequestMessageExtensions.AppendCookie(request, cookie.Name, cookie.Value);

            var response = await base.SendAsync(request, cancellationToken);
            // Only 401 triggers the retry; every other status, failures included, goes back
            // unchanged.
            if (response.StatusCode != HttpStatusCode.Unauthorized)
                return response;

            // With the cookie cleared, the next GetValidCookieAsync signs in again instead of
            // returning the refused value.
            authenticationService.ClearCookie();
            cookie = await authenticationService.GetValidCookieAsync();
            // The old Cookie header is removed first, so the retry carries the fresh value and not
            // the one the server refused.
            request.Headers.Remove("Cookie");
            HttpRequestMessageExtensions.AppendCookie(request, cookie.Name, cookie.Value);
            // The first response is disposed because only the retry's response reaches the caller.
            response.Dispose();
            return await base.SendAsync(request, cancellationToken);
        }
    }
}
