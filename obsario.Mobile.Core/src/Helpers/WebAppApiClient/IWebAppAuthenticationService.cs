/*
 * Hands out cookie info for web app calls and lets callers drop it.
 */
using System.Threading.Tasks;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    public interface IWebAppAuthenticationService
    {
        Task<CookieInfo> GetValidCookieAsync();

        void ClearCookie();
    }
}
