/*
 * Signs the user in through a browser-based OpenID Connect login and keeps the tokens fresh
 * afterwards. AuthenticateAsync stores authority, client id, scope and the three tokens through
 * the storage service. EnsureAccessTokenValidity and RefreshToken later read that record back, so
 * neither works until a successful sign-in has saved it. An access token is refreshed only when
 * its expiry, compared with the injected clock, has passed.
 */
using IdentityModel.OidcClient;

using Microsoft.Maui.ApplicationModel;

using obsario.Model.Services;

namespace obsario.Mobile.Core.Services.Authentication
{
    public class OidcAuthenticationService : IOidcAuthenticationService
    {
        private IOidcAuthenticationStorageService oidcAuthStorageService;
        private IClockService clockService;

        public OidcAuthenticationService(IOidcAuthenticationStorageService oidcAuthStorageService, IClockService clockService)
        {
            this.oidcAuthStorageService = oidcAuthStorageService;
            this.clockService = clockService;
        }

        public async Task<OidcAuthenticationResult> AuthenticateAsync(string authority, string clientId, string scope)
        {
            var oidcClient = new OidcClientBuilder()
                .WithAuthority(authority)
                .WithClientId(clientId)
                .WithScope(scope)
                .Build();

            var request = new LoginRequest();
            // prompt=select_account goes on the browser request and asks the provider to let the
            // user choose an account instead of silently reusing the current session.
            request.FrontChannelExtraParameters.Add("prompt", "select_account");

            // The OidcClient MUST run on the main thread as all other usage of browser-based authentication. Otherwise the browser won't appear
            var res = await MainThread.InvokeOnMainThreadAsync(() => oidcClient.LoginAsync(request));

            // On error nothing is stored, so any tokens saved earlier stay in place.
            if (res.IsError)
            {
                return OidcAuthenticationResult.Failure(res.Error);
            }

            // Authority, client id and scope are saved with the tokens because RefreshToken
            // rebuilds its client from this record alone.
            await oidcAuthStorageService.SaveAsync(new OidcAuthenticationInfo
            {
                Authority = authority,
                ClientId = clientId,
                Scope = scope,
                IdentityToken = res.IdentityToken,
                AccessToken = res.AccessToken,
                RefreshToken = res.RefreshToken,
            });

            return OidcAuthenticationResult.Success();
        }

        public async Task<bool> EnsureAccessTokenValidity()
        {
            var authInfo = await oidcAuthStorageService.GetAsync();
            if (authInfo == null)
            {
                return false;
            }

            // When GetExpiration gives no value, _IsTokenExpired returns false, so such a token is
            // reported as valid without a refresh.
            if (!_IsTokenExpired(authInfo.AccessToken))
            {
                return true;
            }

            return await RefreshToken();

        }

        private bool _IsTokenExpired(string jwtToken)
        {
            var tokenExpiration = JwtDecoder.GetExpiration(jwtToken);
            var now = clockService.GetUtcNow();
            // The check is inclusive: an expiry equal to the current clock value already counts as
            // expired.
            return tokenExpiration.HasValue && tokenExpiration <= now;
        }

        public async Task<bool> RefreshToken()
        {
            var authInfo = await oidcAuthStorageService.GetAsync();
            if (authInfo == null)
            {
                return false;
            }

            var oidcClient = new OidcClientBuilder()
                .WithAuthority(authInfo.Authority)
                .WithClientId(authInfo.ClientId)
                .WithScope(authInfo.Scope)
                .Build();
            // The stored scope is passed again through the client options, which were built from
            // that same stored scope.
            var refreshTokenResult = await oidcClient.RefreshTokenAsync(authInfo.RefreshToken, backChannelParameters: null, oidcClient.Options.Scope);

            // A failed refresh leaves the stored record untouched and reports false, the same
            // result as having no record at all.
            if (refreshTokenResult.IsError)
            {
                return false;
            }

            // The access and identity tokens are overwritten with whatever the refresh returns, including null,
            // and the refresh token is kept when none is returned, before the info is saved again.
            authInfo.RefreshToken = refreshTokenResult.RefreshToken ?? authInfo.RefreshToken;
            authInfo.AccessToken = refreshTokenResult.AccessToken;
            authInfo.IdentityToken = refreshTokenResult.IdentityToken;
            await oidcAuthStorageService.SaveAsync(authInfo);
            return true;
        }
    }
}
