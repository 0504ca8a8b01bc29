/*
 * Answers the Galratix auth interface mostly from the device's local database. Users are looked up
 * by mail or by Galratix ID, and any row found becomes a Galratix User by serializing a claims
 * list to JSON and reading it back. Only ValidateUserAsync and GetAuthMethodAsync call the server,
 * and even after a successful sign-in the user is read from the local tables. Tenant,
 * identity-provider and database-name queries answer from whether a local row exists, and every
 * database name returned comes from dbProvider.GetDbName(). Write methods update Entities_User or
 * insert token and identity-provider rows, taking new integer keys from db.Next.
 */
using obsario.Model;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Galratix.Auth.Public;
using Galratix.Auth.Public.Requests;
using Newtonsoft.Json;
using obsario.Services;
using obsario.WebServices;
using ZendaNoFramework;
using DbUser = obsario.Mobile.Provider.DbEntities.User;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// Galratix auth on the device: sign-in and the auth method go to the server through the auth
	/// web service; users, tokens and identity providers are read from and written to the local
	/// tables (Entities_User, UserResetPasswordTokens, UserValidationTokens, SsoIdentityProviders, Accounts).
	/// </summary>
	public class GalratixAuthProvider : SqlBaseProvider, IGalratixAuthProvider
	{
		/// <summary>
		/// Claim name under which toGalratixUser stores the local database name.
		/// </summary>
		public const string DbNameClaim = "http://schemas.auth.galratix.com/saml/identity/claims/dbname";

		/// <summary>
		/// Set through InjectField rather than a constructor; most methods dereference it, so it
		/// must be filled before they run.
		/// </summary>
		[InjectField]
		private IDbProvider dbProvider;

		/// <summary>
		/// Mail matching ignores case because lower() is applied to both sides, and users whose
		/// Entities row has a Deleted date are skipped; a null username is sent as an empty string,
		/// and callers treat a null result as an unknown user.
		/// </summary>
		DbUser userByMail(string username)
		{
			return dbProvider.Get().FindWithQuery<DbUser>("select u.* from Entities_User u inner join Entities e on e.ID = u.ID where lower(u.Mail) = lower(?) and e.Deleted is null", username ?? string.Empty);
		}

		/// <summary>
		/// Unlike userByMail, this does not look at Entities.Deleted, so a user with a deletion
		/// date still matches by ID.
		/// </summary>
		DbUser userByGalratixID(Guid galratixID)
		{
			return dbProvider.Get().Table<DbUser>().Where(u => u.GalratixID == galratixID).FirstOrDefault();
		}

		/// <summary>
		/// The Galratix user of a local user: its identity claims, and the database it lives in.
		/// </summary>
		User toGalratixUser(DbUser user)
		{
			// Null in gives null out, so callers can pass a lookup result straight through.
			if (user == null)
				return null;
			// When the user has no GalratixID, the "sub" claim value is null.
			var claims = new List<object>
			{
				new { Name = "sub", Value = user.GalratixID?.ToString() },
				new { Name = "email", Value = user.Mail },
				new { Name = "given_name", Value = user.FirstName },
				new { Name = "family_name", Value = user.LastName },
				new { Name = DbNameClaim, Value = dbProvider.GetDbName() },
			};
			// The JSON round-trip lets Newtonsoft fill User's Claims and Memberships by property
			// name; memberships are always empty.
			return JsonConvert.DeserializeObject<User>(JsonConvert.SerializeObject(new { Claims = claims, Memberships = new object[0] }));
		}

		public Task<User> TryGetUserByUsernameAsync(string username)
		{
			// Gives null for an unknown mail, whereas GetUserByUsernameAsync throws
			// KeyNotFoundException.
			return Task.FromResult(toGalratixUser(userByMail(username)));
		}

		public Task<User> GetUserByUsernameAsync(string username)
		{
			var user = userByMail(username) ?? throw new KeyNotFoundException("Unknown user " + username);
			return Task.FromResult(toGalratixUser(user));
		}

		public Task<User> GetUserAsync(string uid)
		{
			// A uid that is not a GUID gives null instead of throwing.
			return Task.FromResult(Guid.TryParse(uid, out var galratixID) ? toGalratixUser(userByGalratixID(galratixID)) : null);
		}

		public Task<string> GetUserDbNameAsync(Guid galratixId)
		{
			return Task.FromResult(userByGalratixID(galratixId) != null ? dbProvider.GetDbName() : null);
		}

		/// <summary>
		/// The credentials are checked by the server; the signed-in user is then read locally.
		/// </summary>
		public async Task<User> ValidateUserAsync(string username, string password)
		{
			var result = await DC.Resolve<IAuthWebService>().ValidateUserAsync(new AuthRequest() { Mail = username, Password = password }).ConfigureAwait(false);
			// A null response and Success == false both throw, using the server's message or
			// "Invalid credentials" when it sent none.
			if (result == null || !result.Success)
				throw new UnauthorizedAccessException(result?.ErrorMessage ?? "Invalid credentials");
			// The first non-null lookup wins: the server's GalratixID, then the row with the
			// server's UserID, then the mail. For example, if the GalratixID is not yet stored
			// locally, the UserID lookup is used; if all three miss, the result is null.
			var user = (result.GalratixID != null ? userByGalratixID(result.GalratixID.Value) : null) ?? dbProvider.Get().Find<DbUser>(result.UserID) ?? userByMail(username);
			return toGalratixUser(user);
		}

		/// <summary>
		/// "Saml" when the server names an SSO method for the user's mail, "Oidc" for an integrated
		/// one, "Password" otherwise.
		/// </summary>
		public async Task<string> GetAuthMethodAsync(Guid userId)
		{
			var user = userByGalratixID(userId);
			// An unknown local user returns null without calling the server.
			if (user == null)
				return null;
			var result = await DC.Resolve<IAuthWebService>().GetAuthMethodAsync(new AuthMethodRequest() { Mail = user.Mail }).ConfigureAwait(false);
			// Sso is tested first, so it wins when both flags are true; a null server result gives
			// "Password".
			return result?.Sso == true ? "Saml" : result?.Integrated == true ? "Oidc" : "Password";
		}

		public void UpdateOBSARIOUser(UserWithCredentials user)
		{
			// The credentials carry nothing the device stores.
		}

		DbEntities.Account account(string accountUniqueId)
		{
			// First Accounts row whose UniqueID equals the given value, or null.
			return dbProvider.Get().Table<DbEntities.Account>().Where(a => a.UniqueID == accountUniqueId).FirstOrDefault();
		}

		public Task<Tenant> GetTenantByGalratixAuthIdAsync(string galratixAuthId)
		{
			return GetTenantByUniqueIdAsync(galratixAuthId);
		}

		public Task<Tenant> GetTenantByUniqueIdAsync(string accountUniqueId)
		{
			// The Tenant is a new empty object; callers can only rely on null versus non-null.
			return Task.FromResult(account(accountUniqueId) != null ? new Tenant() : null);
		}

		public Task<string> GetTenantDbNameByUniqueIdAsync(string accountUniqueId)
		{
			return Task.FromResult(account(accountUniqueId) != null ? dbProvider.GetDbName() : null);
		}

		public Task<string> GetTenantDbNameAsync(Guid galratixID)
		{
			// Guid.ToString() gives the lowercase hyphenated form, so this only matches an account
			// whose UniqueID is stored that way.
			return GetTenantDbNameByUniqueIdAsync(galratixID.ToString());
		}

		public Task<User> CreateGalratixUserAsync(UserModel user, string accountName, bool forcePasswordExpiration, bool needActivation)
		{
			// An existing GalratixID is kept; a new one is made only when the model has none.
			var galratixID = user.GalratixID ?? Guid.NewGuid();
			dbProvider.Get().Execute("update Entities_User set GalratixID = ? where ID = ?", galratixID, user.ID);
			// Written back to the model so the caller sees the ID it now has in the database.
			user.GalratixID = galratixID;
			return Task.FromResult(toGalratixUser(dbProvider.Get().Find<DbUser>(user.ID)));
		}

		public Task<Tenant> CreateGalratixTenantAsync(string tenantName, string accountUniqueID)
		{
			return Task.FromResult(new Tenant());
		}

		public Task<Tenant> UpdateTenantAsync(Guid tenantID, string tenantName, string accountUniqueID)
		{
			return GetTenantByUniqueIdAsync(accountUniqueID);
		}

		public Task MergeTenantsAsync(Guid sourceTenantID, Guid targerTenantID)
		{
			return Task.CompletedTask;
		}

		public Task UpdatePasswordRules(Guid accountUniqueId, LoginRulesModel rules)
		{
			return Task.CompletedTask;
		}

		public Task UpdateGalratixUserAsync(Guid userGalratixId, UserModel value)
		{
			dbProvider.Get().Execute("update Entities_User set Mail = ?, FirstName = ?, LastName = ? where GalratixID = ?", value.Mail, value.FirstName, value.LastName, userGalratixId);
			return Task.CompletedTask;
		}

		public Task<bool> DeleteGalratixUserAsync(UserModel user)
		{
			// Only the GalratixID link is cleared and the user row stays; true when a row was
			// changed.
			return Task.FromResult(dbProvider.Get().Execute("update Entities_User set GalratixID = null where ID = ?", user.ID) > 0);
		}

		public Task<bool> UndeleteGalratixUserAsync(Guid uid, Guid accountUid, string dbName)
		{
			return Task.FromResult(userByGalratixID(uid) != null);
		}

		public Task<User> UndeleteGalratixUserByUsernameAsync(string username, Guid accountUid, string dbName)
		{
			return TryGetUserByUsernameAsync(username);
		}

		public Task<bool> CheckMailAvailabilityAsync(string username, Guid tenantGalratixId, Guid? userGalratixId, bool globalAvailability)
		{
			var user = userByMail(username);
			// Available when no active user has this mail, or when the one who has it is the user
			// being edited, for example user X saving their own unchanged mail.
			return Task.FromResult(user == null || (userGalratixId != null && user.GalratixID == userGalratixId));
		}

		public async Task<bool> RequestPasswordReset(string username)
		{
			// True exactly when a token was created, that is, when the mail matched a user.
			return await CreatePasswordResetToken(username) != null;
		}

		public Task<string> CreatePasswordResetToken(string username)
		{
			var user = userByMail(username);
			if (user == null)
				return Task.FromResult<string>(null);
			var db = dbProvider.Get();
			var token = Guid.NewGuid().ToString("N");
			// The token is 32 hex characters (format "N") and is valid for one day from local
			// time.
			db.Insert(new DbEntities.UserResetPasswordToken() { Id = db.Next<DbEntities.UserResetPasswordToken>(t => t.Id), Token = token, UserID = user.ID, Validity = DateTime.Now.AddDays(1) });
			return Task.FromResult(token);
		}

		public Task<bool> ForcePasswordAsync(string username, string password, bool forceExpiration)
		{
			var user = userByMail(username);
			if (user == null)
				return Task.FromResult(false);
			// True only when the update changed a row.
			return Task.FromResult(dbProvider.Get().Execute("update Entities_User set Password = ? where ID = ?", password, user.ID) > 0);
		}

		public Task<bool> ActivateUserAsync(Guid userGalratixId)
		{
			// ActivationDate is set only if it is still null; for a user who is already active the
			// update changes nothing, and the second test still returns true because the user
			// exists.
			return Task.FromResult(dbProvider.Get().Execute("update Entities_User set ActivationDate = ? where GalratixID = ? and ActivationDate is null", DateTime.Now, userGalratixId) > 0
				|| userByGalratixID(userGalratixId) != null);
		}

		public Task<string> CreateActivationLinkAsync(Guid userId, Guid? creatorId, int expirationDelayInDays = 10, bool forceUserDeactivation = false)
		{
			if (userByGalratixID(userId) == null)
				return Task.FromResult<string>(null);
			var db = dbProvider.Get();
			var token = Guid.NewGuid().ToString("N");
			db.Insert(new DbEntities.UserValidationToken() { ID = db.Next<DbEntities.UserValidationToken>(t => t.ID), Token = token });
			// Clears ActivationDate after the token is stored, so the user must activate again.
			if (forceUserDeactivation)
				db.Execute("update Entities_User set ActivationDate = null where GalratixID = ?", userId);
			// Returns a relative path carrying the token, not an absolute URL.
			return Task.FromResult("account/activate?token=" + token);
		}

		public Task NotifyActivationAsync(Guid userId, Guid? creatorId)
		{
			// Notifying activates the user directly.
			return ActivateUserAsync(userId);
		}

		public Task<bool> AddClaimAsync(Guid uid, string name, string value)
		{
			return Task.FromResult(userByGalratixID(uid) != null);
		}

		public Task<PasswordRules> GetPasswordRulesAsync(string username)
		{
			return Task.FromResult(userByMail(username) != null ? new PasswordRules() : null);
		}

		public Task<PaginatedList<Notification>> GetNotificationsAsync(NotificationQueryOptions options)
		{
			return Task.FromResult(new PaginatedList<Notification>());
		}

		static IdentityProvider toIdentityProvider(DbEntities.SsoIdentityProvider idp)
		{
			// Maps Id from GalratixID and Audience from EntityID through JSON, as toGalratixUser
			// does.
			return idp == null ? null : JsonConvert.DeserializeObject<IdentityProvider>(JsonConvert.SerializeObject(new { Id = idp.GalratixID?.ToString(), Audience = idp.EntityID }));
		}

		public Task<List<IdentityProvider>> GetTenantIdentityProvidersAsync(string accountUniqueId)
		{
			var acc = account(accountUniqueId);
			// An unknown account gives an empty list, not null.
			var idps = acc == null ? new List<DbEntities.SsoIdentityProvider>() : dbProvider.Get().Table<DbEntities.SsoIdentityProvider>().Where(i => i.AccountID == acc.ID).ToList();
			return Task.FromResult(idps.Select(toIdentityProvider).ToList());
		}

		DbEntities.SsoIdentityProvider identityProvider(string identityProviderId)
		{
			// An ID that is not a GUID gives null without querying.
			return Guid.TryParse(identityProviderId, out var id) ? dbProvider.Get().Table<DbEntities.SsoIdentityProvider>().Where(i => i.GalratixID == id).FirstOrDefault() : null;
		}

		public Task<IdentityProvider> GetIdentityProviderAsync(string identityProviderId)
		{
			return Task.FromResult(toIdentityProvider(identityProvider(identityProviderId)));
		}

		public Task<string> GetTenantDbNameFromIdpEntityId(string idpEntityId, string username = null)
		{
			var idp = dbProvider.Get().Table<DbEntities.SsoIdentityProvider>().Where(i => i.EntityID == idpEntityId).FirstOrDefault();
			return Task.FromResult(idp != null ? dbProvider.GetDbName() : null);
		}

		public Task<IdentityProvider> UpdateIdentityProvidersAsync(SsoIdentityProviderModel model, bool isGalratixAuthAudience)
		{
			var db = dbProvider.Get();
			var row = model.CopyTo<DbEntities.SsoIdentityProvider>();
			// A model without a GalratixID gets a new one, and ID 0 means a new row that needs the
			// next key.
			row.GalratixID = row.GalratixID ?? Guid.NewGuid();
			if (row.ID == 0)
				row.ID = db.Next<DbEntities.SsoIdentityProvider>(i => i.ID);
			// InsertOrReplace goes by primary key, so an existing ID overwrites that row.
			db.InsertOrReplace(row);
			// The keys are copied back so the caller's model matches the stored row.
			model.ID = row.ID;
			model.GalratixID = row.GalratixID;
			return Task.FromResult(toIdentityProvider(row));
		}

		public Task<bool> DeleteIdentityProviderAsync(string galratixId)
		{
			var idp = identityProvider(galratixId);
			// Delete runs only when the provider was found.
			return Task.FromResult(idp != null && dbProvider.Get().Delete(idp) > 0);
		}

		public async Task<string> UploadSamlMetadatasFileAsync(Stream stream, CancellationToken cancellationToken = default)
		{
			// A fresh GUID name under SamlMetadatas keeps uploads from overwriting each other; the
			// relative path returned is what DeleteSamlMetadatasFileAsync later receives.
			var path = Path.Combine("SamlMetadatas", Guid.NewGuid().ToString("N") + ".xml");
			await DC.Resolve<IFileSystemService>().WriteFileAsync(path, stream).ConfigureAwait(false);
			return path;
		}

		public Task DeleteSamlMetadatasFileAsync(string identityProviderId, string filename, CancellationToken cancellationToken = default)
		{
			// Only the filename is used to find the file to delete.
			DC.Resolve<IFileSystemService>().DeleteFile(filename);
			return Task.CompletedTask;
		}

		public Task<bool> ValidateOpenIdConnectAccessToken(string email, string token)
		{
			// Rows matching the token are loaded first, and the expiry test against local time
			// runs in memory; the mail must also belong to a known user.
			var valid = userByMail(email) != null && dbProvider.Get().Table<DbEntities.AuthentificationToken>().Where(t => t.Token == token).ToList().Any(t => t.ExpirationDate > DateTime.Now);
			return Task.FromResult(valid);
		}
	}
}
