/*
 * Wraps the authentication web service. Each method first sets the inherited Timeout, then posts
 * its request object to the named action under the Auth path and returns the typed result. Timeout
 * is a property on the client instance, so every call overwrites it and the value last set is the
 * one stored.
 */
using Newtonsoft.Json;
using obsario.WebServices;
using obsario.Mobile.Core.Services;


namespace obsario.Mobile.Core.WebServices;

public class AuthWebServiceClient : WebServiceClient
{
    /// <summary>
    /// Appends a backslash and Auth to WebServiceUrl. WebServiceClient decides how that separator
    /// ends up in the request address.
    /// </summary>
    protected override string BaseUrl => $"{WebServiceUrl}\\Auth";

    #region Service Method 

    public async Task<ValidateUserResult> ValidateUserAsync(AuthRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        // A null timeout means the default of 15000. An explicit value, zero included, is used as
        // given.
        Timeout = timeout ?? 15000;
        return await SendPostRequestAsync<ValidateUserResult>("ValidateUser", request, headersParams).ConfigureAwait(false);
    }
    public async Task<ValidateUserResult> ValidateOidcUserAsync(OidcAuthRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 15000;
        return await SendPostRequestAsync<ValidateUserResult>("ValidateOidcUser", request, headersParams).ConfigureAwait(false);
    }

    public async Task<AuthMethodResult> GetAuthMethodAsync(AuthMethodRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        // The auth-method, token, pairing, FCM refresh and account switch calls all default to
        // 10000.
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<AuthMethodResult>("GetAuthMethod", request, headersParams).ConfigureAwait(false);
    }

    public async Task<AuthTokenResult> GetAuthentificationTokenAsync(AuthRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<AuthTokenResult>("GetAuthentificationToken", request, headersParams).ConfigureAwait(false);
    }

    public async Task<ValidateUserResult> RegisterAsync(RegisterRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        // Registration has the longest default here, 180000, which is twelve times the 15000 of
        // the two validate calls.
        Timeout = timeout ?? 180000;
        return await SendPostRequestAsync<ValidateUserResult>("Register", request, headersParams).ConfigureAwait(false);
    }

    public async Task<PairingResult> PairDeviceAsync(PairingRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<PairingResult>("PairDevice", request, headersParams).ConfigureAwait(false);
    }

    public async Task<WebServiceResult> RefreshFcmTokenAsync(AuthRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<WebServiceResult>("RefreshFcmToken", request, headersParams).ConfigureAwait(false);
    }

    public async Task<SwitchAccountResult> SwitchAccountAsync(SwitchAccountRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
    {
        Timeout = timeout ?? 10000;
        return await SendPostRequestAsync<SwitchAccountResult>("SwitchAccount", request, headersParams).ConfigureAwait(false);
    }
    #endregion
}
