/*
 * Adds identification headers to each web app request, taken from the stored auth token, the
 * device ID and the connected user's account parameters. Headers whose value is missing are left
 * out, except the device ID, which is always added.
 */
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Provider;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler
{
    /// <summary>
    /// The same identification headers the Services API gets: the mobile token, the device and the
    /// account's insider group.
    /// </summary>
    public class SecurityHeaderDelegatingHandler : System.Net.Http.DelegatingHandler
    {
        private readonly SyncMobileHelper syncMobileHelper;
        private readonly ConnectedUser connectedUser;

        public SecurityHeaderDelegatingHandler(SyncMobileHelper syncMobileHelper, ConnectedUser connectedUser)
        {
            this.syncMobileHelper = syncMobileHelper;
            this.connectedUser = connectedUser;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The auth token header is omitted while no token is stored.
            if (!string.IsNullOrEmpty(AppSettings.AuthToken))
                request.Headers.TryAddWithoutValidation("AuthToken", AppSettings.AuthToken);

            // TryAddWithoutValidation skips header-value format checks and does not throw on a
            // value it rejects.
            request.Headers.TryAddWithoutValidation("MobileUID", syncMobileHelper.DeviceUniqueID);

            // A missing user, missing parameters or no InsiderGroup entry all give null; with
            // several matching entries the first one wins.
            string insiderGroup = connectedUser?.AccountParams?.FirstOrDefault(p => p.Key == AccountParamKey.InsiderGroup)?.Value;
            if (!string.IsNullOrEmpty(insiderGroup))
                request.Headers.TryAddWithoutValidation("X-OBSARIO-Insider-Group", insiderGroup);

            // Returns the inner task directly, so no async state machine is needed.
            return base.SendAsync(request, cancellationToken);
        }
    }
}
