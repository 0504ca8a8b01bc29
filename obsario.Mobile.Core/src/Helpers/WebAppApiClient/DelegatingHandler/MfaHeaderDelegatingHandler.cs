/*
 * Adds the signed-in user's MFA token as a request header while that token is present and
 * unexpired. Otherwise the request passes on unchanged.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using obsario.Mobile.Core.Helpers.AuthMfa;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient.DelegatingHandler
{
    /// <summary>
    /// Sends the user's stored MFA token (MfaStorageHandler) while it has not expired.
    /// </summary>
    public class MfaHeaderDelegatingHandler : System.Net.Http.DelegatingHandler
    {
        /// <summary>
        /// Custom header name the server reads the token from.
        /// </summary>
        public const string HeaderName = "X-OBSARIO-Mfa-Token";

        private readonly MfaStorageHandler mfaStorageHandler;

        public MfaHeaderDelegatingHandler(MfaStorageHandler mfaStorageHandler)
        {
            this.mfaStorageHandler = mfaStorageHandler;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // A UserID of 0 skips the storage read, so no MFA header is sent.
            if (AppSettings.UserID != 0)
            {
                // Read again on every request, so a newly stored or expired token takes effect on
                // the next call.
                var mfaInfo = await mfaStorageHandler.ReadAsync(AppSettings.UserID);
                // Expiry is checked against UTC now; a missing record, an empty token or an
                // expired one leaves the header off.
                if (mfaInfo != null && !string.IsNullOrEmpty(mfaInfo.Token) && !mfaInfo.IsExpired(DateTime.UtcNow))
                    request.Headers.TryAddWithoutValidation(HeaderName, mfaInfo.Token);
            }

            return await base.SendAsync(request, cancellationToken);
        }
    }
}
