namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class AvailableAuthModeRequest
    {
        public string Mail { get; set; }
    }

    [SkipTypeScriptGeneration]
    public class AvailableAuthModeResult : WebServiceResult
    {
        /// <summary>
        /// Indique l'authentification <see langword="obsario"/> peut être utilisé avec le mail fourni.
        /// <para />
        /// Les informations sur les comptes de domaines ne sont pas fournies.
        /// </summary>
        public bool IsPasswordAuthAvailable { get; set; }

        /// <summary>
        /// Indique l'authentification <see langword="oidc"/> peut être utilisé avec le mail fourni.
        /// </summary>
        public bool IsOidcAuthAvailable { get; set; }

        /// <summary>
        /// URL d'authentification <see langword="oidc"/> à utiliser.
        /// </summary>
        public string OidcAuthority { get; set; }

        /// <summary>
        /// ID de l'application à utiliser pour l'authentification <see langword="oidc"/>
        /// </summary>
        public string OidcClientId { get; set; }
    }
}
