namespace obsario.Mobile.Core
{
    /// <summary>
    /// How an account signs in, from Auth/GetAuthMethod: by password (Integrated) and/or through
    /// its identity provider, offered when the answer names an authority.
    /// </summary>
    public class AvailableAuthMethodResult
    {
        public AvailableAuthMethodResult(bool integrated, string authority, string clientId, string scope)
        {
            Integrated = integrated;
            Authority = authority;
            ClientId = clientId;
            Scope = scope;
        }

        public bool Integrated { get; }

        public bool Sso => !string.IsNullOrEmpty(Authority);

        public string Authority { get; }

        public string ClientId { get; }

        public string Scope { get; }
    }
}
