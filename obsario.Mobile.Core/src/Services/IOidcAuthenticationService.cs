using System.Threading.Tasks;
using obsario.Mobile.Core.Services.Authentication;

namespace obsario.Mobile.Core.Services
{
    /// <summary>
    /// Defines service enabling Oidc Authentication (Model is common to all platformss)
    /// </summary>
    public interface IOidcAuthenticationService
    {
        /// <summary>
        /// Starts authentication requestAsync (View navigation is device dependent)
        /// </summary>
        /// <param name="authority"></param>
        /// <param name="clientId"></param>
        /// <param name="scope"></param>
        Task<OidcAuthenticationResult> AuthenticateAsync(string authority, string clientId, string scope);

		/// <summary>
		/// Ensures user has valid access token
		/// </summary>
		/// <returns></returns>
		public Task<bool> EnsureAccessTokenValidity();

		/// <summary>
		/// Refresh user access token
		/// </summary>
		/// <returns></returns>
		public Task<bool> RefreshToken();
    }
}
