/*
 * Persists OIDC authentication info as JSON under one fixed key in secure storage, and reads it
 * back or removes it.
 */
using Newtonsoft.Json;
using obsario.Mobile.Core.Helpers;

namespace obsario.Mobile.Core.Services.Authentication;

public class OidcAuthenticationStorageService : IOidcAuthenticationStorageService
{
    private ISecureStorage _secureStorage;

    private const string OidcAuthenticationInfoKey = "oidc_authentication_info";

    public OidcAuthenticationStorageService(ISecureStorage secureStorage)
    {
        _secureStorage = secureStorage;
    }

    public async Task SaveAsync(OidcAuthenticationInfo authenticationInfo)
    {
        var value = JsonConvert.SerializeObject(authenticationInfo);
        await _secureStorage.SetAsync(OidcAuthenticationInfoKey, value);
    }

    public async Task<OidcAuthenticationInfo?> GetAsync()
    {
        var value = await _secureStorage.GetAsync(OidcAuthenticationInfoKey);
        // Nothing has been saved yet, or it was cleared.
        if (value == null)
            return null;
        return JsonConvert.DeserializeObject<OidcAuthenticationInfo>(value);
    }

    /// <summary>
    /// Removes the stored entry synchronously; it returns void, so there is nothing to await
    /// despite the name.
    /// </summary>
    public void ClearAsync()
    {
        _secureStorage.Remove(OidcAuthenticationInfoKey);
    }
}
