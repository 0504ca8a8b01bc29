/*
 * Posts an update to an advance payment request, together with a report status, to the web app
 * API. The reply becomes success, a obsarioException or an HttpRequestException.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using obsario.Exceptions;
using obsario.Model;
using Newtonsoft.Json;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    public class AdvancePaymentApiClient
    {
        private readonly HttpClient httpClient;

        public AdvancePaymentApiClient(IWebAppHttpClient webAppHttpClient)
        {
            httpClient = webAppHttpClient.Client;
        }

        /// <summary>
        /// Success returns silently; 422 turns the server's message into a obsarioException; any
        /// other status throws HttpRequestException.
        /// </summary>
        public async Task SaveAdvancePaymentRequestUpdate(AdvancePaymentRequestModel advancePaymentRequest, int reportStatus)
        {
            // The body is {"request": ..., "reportStatus": ...}, with property names kept as
            // declared because default serializer settings are used.
            var httpContent = new StringContent(JsonConvert.SerializeObject(new AdvancePaymentRequestUpdateRequest
            {
                request = advancePaymentRequest,
                reportStatus = reportStatus
            }), Encoding.UTF8, "application/json");
            // The path is relative, so it depends on the base address of the shared client taken
            // from IWebAppHttpClient.
            var response = await httpClient.PostAsync($"api/advancepayment/requestadvancepayment/", httpContent);

            if (response.IsSuccessStatusCode)
            {
                return;
            }

            if (response.StatusCode == System.Net.HttpStatusCode.UnprocessableEntity)
            {
                var failResponse = JsonConvert.DeserializeObject<FailureResponse>(
                    await response.Content.ReadAsStringAsync());

                throw new obsarioException(failResponse.message);
            }

            throw new HttpRequestException();
        }

        /// <summary>
        /// Exists only to shape the JSON body; its lowercase property names are the wire names.
        /// </summary>
        private sealed class AdvancePaymentRequestUpdateRequest
        {
            public AdvancePaymentRequestModel request { get; set; }
            public int reportStatus { get; set; }
        }
    }
}
