/*
 * Sends card-limit-increase requests to the web app and lets a manager list, read, approve and
 * refuse them, exchanging JSON over the shared HttpClient. Each method calls
 * EnsureSuccessStatusCode, so a non-success status throws HttpRequestException instead of
 * returning a value. IncreaseLimitsAsync and the two manager actions return the body's success
 * flag. The read methods return the deserialized payload as it is.
 */
using Newtonsoft.Json;
using obsario.Model;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    public class IssuedCardLimitIncreaseApiClient
    {
        private readonly HttpClient httpClient;

        public IssuedCardLimitIncreaseApiClient(IWebAppHttpClient webAppHttpClient)
            => this.httpClient = webAppHttpClient.Client;

        public async Task<bool> IncreaseLimitsAsync(IssuedCardLimitIncreaseRequestRequest increaseRequest)
        {
            var content = new StringContent(JsonConvert.SerializeObject(increaseRequest), Encoding.UTF8, "application/json");
            var response = await this.httpClient.PostAsync("api/card-issuing/increase-limit-request", content);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            var apiResult = JsonConvert.DeserializeObject<IncreaseLimitsResponse>(jsonResult);
            // A body that deserializes to null, such as the literal null, counts as false.
            return apiResult?.success ?? false;
        }

        public async Task<List<IssuedCardLimitIncreaseRequestItem>> GetIncreaseLimitRequestsAsync(IssuedCardLimitIncreaseRequestOptions requestOptions)
        {
            // Starts from an empty parameter collection whose string form becomes the query after
            // the '?'.
            var requestParameters = HttpUtility.ParseQueryString(string.Empty);
            // Statuses must not be null. Each entry is added under the same statuses key, and an
            // empty list adds none.
            foreach (var status in requestOptions.Statuses)
            {
                requestParameters.Add("statuses", status);
            }

            if (!string.IsNullOrEmpty(requestOptions.SortKey))
            {
                requestParameters.Add("sortKey", requestOptions.SortKey);
            }

            // sortReverse is sent only when true, as the string True, so false and null produce
            // the same query.
            if (requestOptions.SortReverse.HasValue)
            {
                if (requestOptions.SortReverse.Value)
                {
                    requestParameters.Add("sortReverse", requestOptions.SortReverse.ToString());
                }
            }

            var response = await this.httpClient.GetAsync($"api/card-issuing/increase-limit-request/for-manager?{requestParameters}");
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<List<IssuedCardLimitIncreaseRequestItem>>(jsonResult);
        }

        public async Task<IssuedCardLimitCurrentAndRequested> GetIncreaseLimitRequestAsync(int increaseRequestId)
        {
            // The id goes straight into the path, so 42 requests
            // api/card-issuing/increase-limit-request/42.
            var response = await this.httpClient.GetAsync($"api/card-issuing/increase-limit-request/{increaseRequestId}");
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<IssuedCardLimitCurrentAndRequested>(jsonResult);
        }

        public async Task<bool> ApproveIncreaseLimitRequestAsync(IssuedCardLimitIncreaseRequestRequest increaseRequest)
        {
            return await saveIncreaseLimitRequestActionAsync(increaseRequest, "validate-increase-limit-request");
        }

        public async Task<bool> RefuseIncreaseLimitRequestAsync(IssuedCardLimitIncreaseRequestRequest increaseRequest)
        {
            return await saveIncreaseLimitRequestActionAsync(increaseRequest,"refuse-increase-limit-request");
        }

        /// <summary>
        /// Approve and refuse share this body and differ only in the route segment. Both post the
        /// same request shape and read the success flag as IncreaseLimitsAsync does.
        /// </summary>
        private async Task<bool> saveIncreaseLimitRequestActionAsync(IssuedCardLimitIncreaseRequestRequest increaseRequest, string route)
        {
            var content = new StringContent(JsonConvert.SerializeObject(increaseRequest), Encoding.UTF8, "application/json");
            var response = await this.httpClient.PostAsync($"api/card-issuing/increase-limit-request/{route}", content);
            response.EnsureSuccessStatusCode();
            var jsonResult = await response.Content.ReadAsStringAsync();
            var apiResult = JsonConvert.DeserializeObject<IncreaseLimitValidationResponse>(jsonResult);
            return apiResult?.success ?? false;
        }

        /// <summary>
        /// Only the success field of the response is read, and its name matches the JSON key.
        /// </summary>
        private sealed class IncreaseLimitsResponse
        {
            public bool success { get; set; }
        }

        private sealed class IncreaseLimitValidationResponse
        {
            public bool success { get; set; }
        }
    }
}
