/*
 * Typed client for the connected user's card endpoints, sent through the shared web app
 * HttpClient. Every public method builds a route under one base path and calls getAsync or
 * postAsync. Both pass the response to readAsync, which turns a 422 into an obsarioException
 * carrying the server's message. Other failure statuses become HttpRequestException, and a success
 * body is deserialized into the requested type.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Models;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    /// <summary>
    /// The connected user's own issued cards (api/card-issuing/my-cards): list, detail, limits,
    /// balances, suspension, activation, authentication set-up and encrypted PAN/PIN reveal.
    /// </summary>
    public class MyCardApiClient
    {
        /// <summary>
        /// Picks the public-key endpoint; the name is lowercased into the route.
        /// </summary>
        public enum PinOrPan
        {
            Pin,
            Pan
        }

        /// <summary>
        /// Relative path with no leading slash, resolved against the client's base address.
        /// </summary>
        private const string Route = "api/card-issuing/my-cards";

        /// <summary>
        /// Used only when reading responses; request bodies are written with Newtonsoft defaults.
        /// </summary>
        private static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings
        {
            // Result types such as IssuedCardUpdateResult are built through a private constructor.
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
        };

        /// <summary>
        /// Shared instance owned by IWebAppHttpClient; it is never disposed here.
        /// </summary>
        private readonly HttpClient httpClient;

        public MyCardApiClient(IWebAppHttpClient webAppHttpClient)
        {
            httpClient = webAppHttpClient.Client;
        }

        public Task<List<IssuedCardListDetail>> GetMyIssuedCardsAsync()
            => getAsync<List<IssuedCardListDetail>>(Route);

        public Task<IssuedCardListDetail> GetMyCardAsync(int issuedCardId)
            => getAsync<IssuedCardListDetail>($"{Route}/{issuedCardId}");

        public Task<IssuedCardLimitsModel> GetMyCardLimitsAsync(int issuedCardId)
            => getAsync<IssuedCardLimitsModel>($"{Route}/{issuedCardId}/limits");

        public Task<List<BalanceAccountBalanceSummary>> GetBalanceAccountBalanceAsync()
            => getAsync<List<BalanceAccountBalanceSummary>>($"{Route}/balance-accounts/balance");

        public Task<IssuedCardUpdateResult> SuspendCardAsync(int issuedCardId)
            => postAsync<IssuedCardUpdateResult>($"{Route}/{issuedCardId}/suspend", null);

        public Task<IssuedCardUpdateResult> ReactivateCardAsync(int issuedCardId)
            => postAsync<IssuedCardUpdateResult>($"{Route}/{issuedCardId}/reactivate", null);

        public Task<IssuedCardUpdateResult> ActivateMyCardAsync(int issuedCardId)
            => postAsync<IssuedCardUpdateResult>($"{Route}/{issuedCardId}/activate", null);

        /// <summary>
        /// Sent as {"lastFourNumber":"…"}, because Newtonsoft keeps the anonymous member's name as
        /// written.
        /// </summary>
        public Task<bool> CheckLastFourNumberAsync(int issuedCardId, string lastFourNumber)
            => postAsync<bool>($"{Route}/{issuedCardId}/check-last-four-number", new { lastFourNumber });

        public Task<AuthMethodCardResponse> SaveMyCardAuthenticationConfigurationAsync(int issuedCardId, AuthMethodCardRequest request)
            => postAsync<AuthMethodCardResponse>($"{Route}/{issuedCardId}/authentication", request);

        public Task<AuthMethodCardResponse> ReconfigureMyCardAuthenticationAsync(int issuedCardId, AuthMethodCardRequest request)
            => postAsync<AuthMethodCardResponse>($"{Route}/{issuedCardId}/authentication/reconfigure", request);

        /// <summary>
        /// PinOrPan.Pan gives "api/card-issuing/my-cards/public-key/pan".
        /// </summary>
        public Task<AdyenPublicKeyResponse> GetPublicKeyAsync(PinOrPan pinOrPan)
            => getAsync<AdyenPublicKeyResponse>($"{Route}/public-key/{pinOrPan.ToString().ToLowerInvariant()}");

        public Task<AdyenRevealCardResponse> RevealCardPanAsync(int issuedCardId, AdyenRevealCardRequest request)
            => postAsync<AdyenRevealCardResponse>($"{Route}/{issuedCardId}/reveal-pan", request);

        public Task<AdyenRevealCardPinResponse> RevealCardPinAsync(int issuedCardId, AdyenRevealCardRequest request)
            => postAsync<AdyenRevealCardPinResponse>($"{Route}/{issuedCardId}/reveal-pin", request);

        private async Task<T> getAsync<T>(string route)
        {
            var response = await httpClient.GetAsync(route);
            return await readAsync<T>(response);
        }

        private async Task<T> postAsync<T>(string route, object body)
        {
            // A null body becomes empty content that is still labelled application/json.
            var content = new StringContent(body == null ? string.Empty : JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync(route, content);
            return await readAsync<T>(response);
        }

        /// <summary>
        /// A 422 carries the message shown to the user; any other failure status throws
        /// HttpRequestException.
        /// </summary>
        private static async Task<T> readAsync<T>(HttpResponseMessage response)
        {
            // The body is read before the status check, so a 422 still yields its message.
            var json = await response.Content.ReadAsStringAsync();

            if (response.StatusCode == System.Net.HttpStatusCode.UnprocessableEntity)
            {
                var failResponse = JsonConvert.DeserializeObject<FailureResponse>(json);
                // A body that deserializes to null gives an exception with a null message.
                throw new obsarioException(failResponse?.message);
            }

            // Throws HttpRequestException for any non-success status other than 422.
            response.EnsureSuccessStatusCode();
            // For Task<bool> endpoints a body of true or false deserializes directly to the bool.
            return JsonConvert.DeserializeObject<T>(json, jsonSettings);
        }
    }
}
