/*
 * Wraps the web app's multi-factor endpoints for a mobile device, with each call keyed by the
 * device's unique id. Requesting, validating and resending post a JSON body and throw
 * HttpRequestException on any non-success status through EnsureSuccessStatusCode. The verification
 * check instead returns null when the status is not 200. Every successful reply is deserialized
 * into MfaResponse.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using ZendaNoFramework;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Model;
using Newtonsoft.Json;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    public class AuthMfaApiClient
    {
        private readonly HttpClient httpClient;

        public AuthMfaApiClient(IWebAppHttpClient webAppHttpClient)
        {
            httpClient = webAppHttpClient.Client;
        }

        /// <summary>
        /// Sends {"DeviceUniqueId": deviceId} to the mobile-request endpoint and returns the
        /// server's MfaResponse.
        /// </summary>
        public async Task<MfaResponse> RequestMfaTokenForDeviceAsync(string deviceId)
        {
            var httpContent = new StringContent(JsonConvert.SerializeObject(new RequestMfaTokenForDeviceRequest
            {
                DeviceUniqueId = deviceId
            }), Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync($"api/security/mfa/mobile-request", httpContent);
            response.EnsureSuccessStatusCode();

            var responseAsReportModel = JsonConvert.DeserializeObject<MfaResponse>(
                await response.Content.ReadAsStringAsync()
            );
            return responseAsReportModel;
        }

        /// <summary>
        /// Uses the same body and DTO as RequestMfaTokenForDeviceAsync; only the endpoint differs.
        /// </summary>
        public async Task<MfaResponse> RequestMfaForVerifiedMobileAsync(string deviceId)
        {
            var httpContent = new StringContent(JsonConvert.SerializeObject(new RequestMfaTokenForDeviceRequest
            {
                DeviceUniqueId = deviceId
            }), Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync($"api/security/mfa/verified-mobile-request", httpContent);
            response.EnsureSuccessStatusCode();

            var responseAsReport = JsonConvert.DeserializeObject<MfaResponse>(
                await response.Content.ReadAsStringAsync()
            );
            return responseAsReport;
        }

        /// <summary>
        /// The code is sent as given, alongside the device id. Any non-2xx status throws before the
        /// body is read, so no MfaResponse is deserialized for such a reply.
        /// </summary>
        public async Task<MfaResponse> ValidateMfaForMobileAsync(string deviceId, string code)
        {
            var httpContent = new StringContent(JsonConvert.SerializeObject(new ValidateMfaForMobileRequest
            {
                DeviceUniqueId = deviceId,
                Code = code
            }), Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync("api/security/mfa/mobile-validate", httpContent);
            response.EnsureSuccessStatusCode();

            var mfaResponse = JsonConvert.DeserializeObject<MfaResponse>(
                await response.Content.ReadAsStringAsync()
            );
            return mfaResponse;
        }

        /// <summary>
        /// Only 200 counts as success here; any other status, including other 2xx codes, returns
        /// null instead of throwing. nameof yields the literal "MyIssuedCardsMobile", so the query
        /// reads mfaType=MyIssuedCardsMobile.
        /// </summary>
        public async Task<MfaResponse> IsMobileVerifiedAsync(string deviceId)
        {
            var response = await httpClient.GetAsync(
                requestUri: $"api/security/mfa/is-mobile-verified/{deviceId}?mfaType={nameof(Security.MFA.MyIssuedCardsMobile)}"
            );
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return null;
            }

            var mfaResponse = JsonConvert.DeserializeObject<MfaResponse>(
                 await response.Content.ReadAsStringAsync()
            );
            return mfaResponse;
        }

        /// <summary>
        /// Uses its own DTO, which serializes to the same shape as RequestMfaTokenForDeviceRequest.
        /// </summary>
        public async Task<MfaResponse> ResendMfaForVerifiedMobileAsync(string deviceId)
        {
            var httpContent = new StringContent(JsonConvert.SerializeObject(new ResendMfaForVerifiedMobileRequest
            {
                DeviceUniqueId = deviceId
            }), Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync(
                requestUri: $"api/security/mfa/verified-mobile-resend-request",
                content: httpContent
            );
            response.EnsureSuccessStatusCode();

            var mfaResponse = JsonConvert.DeserializeObject<MfaResponse>(
               await response.Content.ReadAsStringAsync()
            );
            return mfaResponse;
        }

        /// <summary>
        /// Shared by the two request methods; property names are sent as declared.
        /// </summary>
        private sealed class RequestMfaTokenForDeviceRequest
        {
            public String DeviceUniqueId { get; set; }
        }

        private sealed class ValidateMfaForMobileRequest
        {
            public string DeviceUniqueId { get; set; }
            public string Code { get; set; }
        }

        private sealed class ResendMfaForVerifiedMobileRequest
        {
            public string DeviceUniqueId { get; set; }
        }
    }
}
