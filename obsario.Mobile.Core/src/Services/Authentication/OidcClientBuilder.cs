/*
 * Fluent builder for an OidcClient. It fixes the custom-scheme redirect URIs, uses the
 * WebAuthenticator-based browser, skips loading the user profile and turns off discovery endpoint
 * validation. Callers supply the authority, the client id and extra scopes before calling Build.
 */
using IdentityModel.Client;
using IdentityModel.OidcClient;

namespace obsario.Mobile.Core.Services.Authentication;

public class OidcClientBuilder
{
    private readonly List<string> defaultScope = new() { "openid", "offline_access" };

    private readonly OidcClientOptions options;

    public OidcClientBuilder() : base()
    {
        options = new OidcClientOptions
        {
            RedirectUri = "n2fmobile://auth/callback",
            PostLogoutRedirectUri = "n2fmobile://auth/callback",
            Browser = new WebAuthenticatorBrowser(),
            LoadProfile = false,
            Policy = new Policy()
            {
                Discovery = new DiscoveryPolicy()
                {
                    ValidateEndpoints = false
                }
            }
        };
    }

    /// <summary>
    /// Only ", " separates the input. "profile, openid, api" becomes "openid offline_access profile
    /// api", because duplicates are dropped case-insensitively and the first occurrence is kept.
    /// </summary>
    private string _MergeScope(string scope) => string.Join(" ", defaultScope.Concat(scope.Split(", ", StringSplitOptions.RemoveEmptyEntries)).Distinct(StringComparer.OrdinalIgnoreCase));

    public OidcClientBuilder WithAuthority(string authority)
    {
        options.Authority = authority;
        return this;
    }

    public OidcClientBuilder WithClientId(string clientId)
    {
        options.ClientId = clientId;
        return this;
    }

    public OidcClientBuilder WithScope(string scope)
    {
        options.Scope = _MergeScope(scope);
        return this;
    }

    public OidcClient Build()
    {
        return new OidcClient(options);
    }
}
