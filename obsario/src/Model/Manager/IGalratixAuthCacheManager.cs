using System;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    /// <summary>
    /// Résolution des tenants pour les webhooks cross-env, via le cache Galratix.Auth.Public.
    /// </summary>
    public interface IGalratixAuthCacheManager
    {
        /// <summary>
        /// Résout le nom de base de données pour un compte OBSARIO, à partir des infos publiques exposées par Galratix.Auth.
        /// </summary>
        Task<string> ResolveDbNameFromAccountUniqueIdAsync(string accountUniqueId);

        /// <summary>
        /// Résout le nom de base de données pour un tenant Galratix.Auth (TenantId Guid).
        /// </summary>
        Task<string> GetTenantDbNameFromTenantIdAsync(Guid tenantId);

        /// <summary>
        /// Résout le nom de base de données pour un compte OBSARIO à partir de son AccountUniqueId Guid.
        /// Wrapper non-nullable pour les controllers où l'AccountUniqueId est obligatoire ([Required]).
        /// </summary>
        Task<string> ResolveDbNameAsync(Guid? accountUniqueId);
    }
}
