using obsario.Model;
using System;

namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class DeviceInfo
    {
        public string UniqueID { get; set; }

        public string Brand { get; set; }

        public string Model { get; set; }

        public string OS { get; set; }

        public string ReadableName { get; set; }

        public obsarioPlatform Platform { get; set; }

        public string PushID { get; set; }

        /// <summary>
        /// Sent alongside the device details so the server knows which sync format the client
        /// expects.
        /// </summary>
        public int SyncVersion { get; set; }

        public string AppVersion { get; set; }
    }

    /// <summary>
    /// Common login fields. AuthRequest adds a password and OidcAuthRequest adds an OIDC token.
    /// </summary>
    [SkipTypeScriptGeneration]
    public abstract class BaseAuthRequest
    {
        public string Culture { get; set; }
        public string Mail { get; set; }
        public DeviceInfo DeviceInfo { get; set; }

        public Guid? GalratixId { get; set; }

        /// <summary>
        /// Nullable, so an omitted value can be told apart from an explicit false.
        /// </summary>
        public bool? IgnoreDeviceValidation { get; set; }
    }

    [Serializable]
    [SkipTypeScriptGeneration]
    public class AuthRequest : BaseAuthRequest
    {

        public string Password { get; set; }
    }

    [Serializable]
    [SkipTypeScriptGeneration]
    public class OidcAuthRequest : BaseAuthRequest
    {
        public string Token { get; set; }
    }

    [Serializable]
    [SkipTypeScriptGeneration]
    public class AuthMethodRequest
    {
        public string Mail { get; set; }
    }

    [Serializable]
    [SkipTypeScriptGeneration]
    public class AuthMethodResult : WebServiceResult
    {
        public bool Integrated { get; set; }
        public bool Sso { get; set; }
        public string Authority { get; set; }
        public string ClientId { get; set; }
        public string Scope { get; set; }


        /// <summary>
        /// Renvoi une valeur <see cref="AuthMethodResult"/> pour l'indiquer que de l'utilisation de l'authentification intégrée
        /// </summary>
        /// <returns><see cref="AuthMethodResult"/> configuré pour utiliser l'authentification intégrée</returns>
        public static AuthMethodResult ToIntegrated()
        {
            return new AuthMethodResult { Integrated = true };
        }

        /// <summary>
        /// Retourne une valeur <see cref="AuthMethodResult"/> pour indiquer que de l'utilisation du mode SSO
        /// </summary>
        /// <param name="authority">URL de validation des identifiants</param>
        /// <param name="clientId">ID de l'application</param>
        /// <param name="scope">Périmètre des informations demandées (action possible)</param>
        public static AuthMethodResult ToSso(string authority, string clientId, string scope)
        {
            // Integrated is set to false explicitly to state that this result means SSO only.
            return new AuthMethodResult
            {
                Integrated = false,
                Sso = true,
                Authority = authority,
                ClientId = clientId,
                Scope = scope
            };
        }
        /// <summary>
        /// Retourne une valeur <see cref="AuthMethodResult"/> pour indiquer que de l'utilisation du mode SSO, en plus du mode intégré.
        /// </summary>
        /// <param name="authority">URL de validation des identifiants</param>
        /// <param name="clientId">ID de l'application</param>
        /// <param name="scope">Périmètre des informations demandées (action possible)</param>
        public static AuthMethodResult ToBoth(string authority, string clientId, string scope)
        {
            // Starts from the SSO result and then turns integrated authentication back on, so both
            // modes are reported.
            var result = ToSso(authority, clientId, scope);
            result.Integrated = true;
            return result;
        }
        /// <summary>
        /// Retourne un résultat sans configuration (pas de SSO ni d'utilisation de l'authentification intégrée.
        /// </summary>
        public static AuthMethodResult ToNone()
        {
            // All flags are false and the SSO fields are null.
            return new AuthMethodResult();
        }
    }
}
