/*
 * Produces and caches the web app session cookie. GetValidCookieAsync returns the cached cookie
 * while it is valid and otherwise signs in under a one-at-a-time lock. ClearCookie drops the
 * cookie so the next call signs in again. Sign-in first refreshes the mobile auth token if it is
 * no longer valid. It then posts the user's credentials and parses the cookie out of the JSON
 * reply.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration;
using ZendaNoFramework;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    /// <summary>
    /// Signs in to the web app with the user's mail, mobile token and culture (POST Home/Login) and
    /// keeps the returned session cookie for 30 minutes, as ApiClient does.
    /// </summary>
    public class WebAppAuthenticationService : IWebAppAuthenticationService
    {
        /// <summary>
        /// These fields are filled by the injection framework rather than a constructor, so they
        /// are unset until injection has run.
        /// </summary>
        [InjectField]
        private IHttpClientHandlerFactory httpClientHandlerFactory;

        [InjectField]
        private SyncMobileHelper syncHelper;

        [InjectField]
        private ConnectedUser connectedUser;

        /// <summary>
        /// Makes concurrent callers wait, so only one sign-in runs and later callers reuse its
        /// cookie.
        /// </summary>
        private readonly SemaphoreSlim loginLock = new SemaphoreSlim(1, 1);
        private CookieInfo cookie;

        public async Task<CookieInfo> GetValidCookieAsync()
        {
            await loginLock.WaitAsync();
            try
            {
                // Expiration is also set from DateTime.Now, so both sides use local time.
                if (cookie == null || !cookie.IsValid(DateTime.Now))
                    cookie = await loginAsync();

                return cookie;
            }
            finally
            {
                // Released in finally, so a failed sign-in still frees the lock and leaves the old
                // cookie field as it was.
                loginLock.Release();
            }
        }

        public void ClearCookie()
        {
            cookie = null;
        }

        private async Task<CookieInfo> loginAsync()
        {
            // The refresh result is not checked; sign-in goes ahead with whatever token is stored.
            if (!syncHelper.IsAuthTokenValid())
                await syncHelper.RefreshAuthToken();

            // A separate client that bypasses the shared handler chain; going through
            // AuthCookieDelegatingHandler would call back into GetValidCookieAsync while the lock
            // is held.
            using (var http = new HttpClient(httpClientHandlerFactory.GetHttpClientHandler()))
            {
                var content = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("Username", connectedUser.Mail),
                    new KeyValuePair<string, string>("MobileAuthToken", AppSettings.AuthToken),
                    new KeyValuePair<string, string>("Culture", connectedUser.Culture)
                });

                var response = await http.PostAsync(GlobalSettings.Instance.Urls.ObsarioApp.TrimEnd('/') + "/Home/Login", content);
                // A non-success status throws HttpRequestException out of GetValidCookieAsync.
                response.EnsureSuccessStatusCode();

                // The body is {"cookie": ".ASPXAUTH=value; path=/; ..."}: the value is the part
                // between the name and the first ';'.
                string header = JObject.Parse(await response.Content.ReadAsStringAsync())["cookie"].ToString();
                // Example: ".ASPXAUTH=ABC; path=/" gives ".ASPXAUTH=ABC", and '=' is found at
                // index 9.
                string value = header.Split(';')[0].Trim();
                int equals = value.IndexOf('=');

                // That example yields Name ".ASPXAUTH" and Value "ABC". With no '=', the default
                // name and the whole text are used; with '=' at index 0, the default name and the
                // text after it.
                return new CookieInfo
                {
                    Name = equals > 0 ? value.Substring(0, equals) : CookieInfo.AuthCookieName,
                    Value = equals >= 0 ? value.Substring(equals + 1) : value,
                    Expiration = DateTime.Now.AddMinutes(30)
                };
            }
        }
    }
}
