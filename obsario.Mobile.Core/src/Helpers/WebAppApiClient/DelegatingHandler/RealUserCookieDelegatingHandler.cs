using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using obsario.Mobile.Core.Helpers.Http;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler
{
    /// <summary>
    /// When the user works on behalf of another one (AppSettings.RealUserID differs from UserID),
    /// the real user's ID goes along as the "RealUserID" cookie.
    /// </summary>
    public class RealUserCookieDelegatingHandler : System.Net.Http.DelegatingHandler
    {
        public const string CookieName = "RealUserID";

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (AppSettings.RealUserID != 0 && AppSettings.RealUserID != AppSettings.UserID)
                HttpRequestMessageExtensions.AppendCookie(request, CookieName, AppSettings.RealUserID.ToString());

            return base.SendAsync(request, cancellationToken);
        }
    }
}
