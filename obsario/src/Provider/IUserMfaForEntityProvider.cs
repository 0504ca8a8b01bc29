/*
 * Contract for a user's per-entity multi-factor records: create, update and delete, plus lookups
 * for the active record by token at a given time, the record to validate by code, the requested
 * one and the one to activate. GetActiveMfaForEntity is the only synchronous member and accepts
 * several MFA types at once. Further queries report whether a user is blocked at a given time, an
 * entity's name and privilege membership.
 */
using obsario.Model;
using System;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface IUserMfaForEntityProvider
    {
        Task CreateAsync(UserMfaForEntityModel model);
        Task<UserMfaForEntityModel> UpdateAsync(UserMfaForEntityModel model);
        Task<UserMfaForEntityModel> GetActiveMfaForEntityAsync(int connectedUserId, int entityId, string mfaType, string token, DateTime now);
        /// <summary>
        /// Takes utcNow and an array of types, where the async variant takes now and a single type.
        /// </summary>
        UserMfaForEntityModel GetActiveMfaForEntity(int userId, int entityId, string[] mfaTypes, string token, DateTime utcNow);
        Task<UserMfaForEntityModel> GetMfaToValidateForEntityAsync(int connectedUserId, int entityId, string mfaType, string code);
        Task<UserMfaForEntityModel> GetRequestedMfaForEntityAsync(int connectedUserId, int entityId, string mfaType);
        Task DeleteAsync(int mfaId);
        Task<string> GetEntityName(int entityId, string entityType);
        Task<UserMfaForEntityModel> GetToActivateMfaForEntity(int connectedUserId, int entityId, string mfaType);
        Task<bool> IsUserBlockedAsync(int connectedUserId, DateTime now);
        Task<bool> IsUserInPrivileges(int entityId, string entityType);
    }
}
