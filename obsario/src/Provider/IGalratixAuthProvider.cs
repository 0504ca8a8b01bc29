using obsario.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Galratix.Auth.Public;
using Galratix.Auth.Public.Requests;
using obsario.Model.Enum;

namespace obsario.Provider
{
    /// <summary>
    /// User, tenant, password and identity provider operations run through the Galratix auth service.
    /// </summary>
    public interface IGalratixAuthProvider
    {
        /// <summary>
        /// Try variant: use this when a missing user is expected, in contrast to
        /// GetUserByUsernameAsync.
        /// </summary>
        Task<User> TryGetUserByUsernameAsync(string username);
        Task<User> GetUserByUsernameAsync(string username);
        Task<User> GetUserAsync(string uid);
        /// <summary>
        /// Get the user's db name
        /// </summary>
        /// <param name="galratixId"></param>
        /// <returns></returns>
        Task<string> GetUserDbNameAsync(System.Guid galratixId);
        
        /// <summary>
        /// Get user using username and password
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        Task<User> ValidateUserAsync(string username, string password);

        void UpdateOBSARIOUser(UserWithCredentials user);
        Task<Tenant> GetTenantByGalratixAuthIdAsync(string galratixAuthId);
        
        /// <summary>
        /// Get the tenant entity using unique Id
        /// </summary>
        /// <param name="accountUniqueId"></param>
        /// <returns></returns>
        Task<Tenant> GetTenantByUniqueIdAsync(string accountUniqueId);

        /// <summary>
        /// Get the tenant's db name using unique id
        /// </summary>
        /// <param name="accountUniqueId"></param>
        /// <returns></returns>
        Task<string> GetTenantDbNameByUniqueIdAsync(string accountUniqueId);

        /// <summary>
        /// Looks up the tenant by its Galratix guid, where GetTenantDbNameByUniqueIdAsync uses the
        /// account unique id.
        /// </summary>
        Task<string> GetTenantDbNameAsync(Guid galratixID);

        /// <summary>
        /// forcePasswordExpiration and needActivation decide whether the user can sign in straight
        /// away.
        /// </summary>
        Task<User> CreateGalratixUserAsync(UserModel user, string accountName, bool forcePasswordExpiration, bool needActivation);
        Task<Tenant> CreateGalratixTenantAsync(string tenantName, string accountUniqueID);
        Task<Tenant> UpdateTenantAsync(System.Guid tenantID, string tenantName, string accountUniqueID);
        /// <summary>
        /// Merge tenants
        /// </summary>
        /// <param name="sourceTenantID"></param>
        /// <param name="targerTenantID"></param>
        /// <returns></returns>
        Task MergeTenantsAsync(Guid sourceTenantID, Guid targerTenantID);

        /// <summary>
        /// Update tenant password rules
        /// </summary>
        /// <param name="accountUniqueId"></param>
        /// <param name="rules"></param>
        /// <returns></returns>
        Task UpdatePasswordRules(Guid accountUniqueId, LoginRulesModel rules);
        
        Task UpdateGalratixUserAsync(Guid userGalratixId, UserModel value);
        Task<bool> DeleteGalratixUserAsync(UserModel user);
        /// <summary>
        /// dbName is passed alongside so the restored user is bound to the right tenant database.
        /// </summary>
        Task<bool> UndeleteGalratixUserAsync(Guid uid, Guid accountUid, string dbName);
        /// <summary>
        /// Undelete a user by its username
        /// </summary>
        /// <param name="username"></param>
        /// <param name="accountUid"></param>
        /// <param name="dbName"></param>
        /// <returns></returns>
        Task<User> UndeleteGalratixUserByUsernameAsync(string username, Guid accountUid, string dbName);

        /// <summary>
        /// Check if an username is available
        /// </summary>
        /// <param name="username"></param>
        /// <param name="tenantGalratixId"></param>
        /// <param name="userGalratixId"></param>
        /// <param name="globalAvailability">Global availability means username must be unique for all other tenants</param>
        /// <returns>true if availible, false otherwise</returns>
        Task<bool> CheckMailAvailabilityAsync(string username, Guid tenantGalratixId, Guid? userGalratixId, bool globalAvailability);
        /// <summary>
        /// Starts the reset flow and reports whether it was accepted; CreatePasswordResetToken
        /// returns a token instead.
        /// </summary>
        Task<bool> RequestPasswordReset(string username);
        Task<string> CreatePasswordResetToken(string username);
        /// <summary>
        /// forceExpiration makes the user change the set password at the next sign-in.
        /// </summary>
        Task<bool> ForcePasswordAsync(string username, string password, bool forceExpiration);
        Task<bool> ActivateUserAsync(Guid userGalratixId);

        /// <summary>
        /// Get SAML and Oidc identity providers
        /// </summary>
        /// <param name="accountUniqueId"></param>
        /// <returns></returns>
        Task<List<IdentityProvider>> GetTenantIdentityProvidersAsync(string accountUniqueId);

        /// <summary>
        /// Get a tenant db name from a identifier provider, Return null if customerAccess is 'All'
        /// </summary>
        /// <param name="idpEntityId"></param>
        /// <param name="username"></param>
        /// <returns></returns>
        Task<string> GetTenantDbNameFromIdpEntityId(string idpEntityId, string username = null);

        /// <summary>
        /// Update an identity provider
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isGalratixAuthAudience"></param>
        /// <returns></returns>
        Task<IdentityProvider> UpdateIdentityProvidersAsync(SsoIdentityProviderModel model, bool isGalratixAuthAudience);
        /// <summary>
        /// galratixId is the identity provider id held in Galratix auth.
        /// </summary>
        Task<bool> DeleteIdentityProviderAsync(string galratixId);
        Task NotifyActivationAsync(Guid userId, Guid? creatorId);
        Task<bool> AddClaimAsync(Guid uid, string name, string value);
        /// <summary>
        /// recupere le mode d'authentification du user donné 
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        Task<string> GetAuthMethodAsync(Guid userId);
        /// <summary>
        /// Results are paged according to the options.
        /// </summary>
        Task<PaginatedList<Notification>> GetNotificationsAsync(NotificationQueryOptions options);
        /// <param name="userId"></param>
        /// <param name="creatorId"></param>
        /// <param name="expirationDelayInDays">expiration delay in  days - default = 10 </param>
        /// <param name="forceUserDeactivation"></param>
        /// <returns></returns>
        Task<string> CreateActivationLinkAsync(Guid userId, Guid? creatorId, int expirationDelayInDays = 10, bool forceUserDeactivation = false);
        Task<PasswordRules> GetPasswordRulesAsync(string username);
        Task<IdentityProvider> GetIdentityProviderAsync(string identityProviderId);

        Task<bool> ValidateOpenIdConnectAccessToken(string email, string token);

        /// <summary>
        /// Returns the name under which the metadata file was stored, which
        /// DeleteSamlMetadatasFileAsync takes later.
        /// </summary>
        Task<string> UploadSamlMetadatasFileAsync(Stream stream, System.Threading.CancellationToken cancellationToken = default);
        Task DeleteSamlMetadatasFileAsync(string identityProviderId, string filename, System.Threading.CancellationToken cancellationToken = default);
    }
}
