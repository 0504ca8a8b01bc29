/*
 * Saves, loads and clears OIDC authentication info; ClearAsync returns void, so callers cannot
 * await it.
 */
using System.Threading.Tasks;

namespace obsario.Mobile.Core.Services.Authentication
{
	public interface IOidcAuthenticationStorageService
	{
		public Task SaveAsync(OidcAuthenticationInfo authenticationInfo);

		public Task<OidcAuthenticationInfo> GetAsync();

		public void ClearAsync();
	}
}
