/*
 * Sends payment-instrument transactions and rules as JSON to the relayed authorization service
 * over HTTP. The base URL is read from global settings once, when the client is built, and each
 * call adds a fixed path to it. Every method builds a request message and serializes its argument
 * with Newtonsoft.Json as UTF-8 application/json. It sends the message through the one HttpClient
 * held by the instance and throws if the status is not a success. The calls share no state beyond
 * the URL and client, so they can be made in any order.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using OBSARIO.RelayedAuthorization.Contracts;
using obsario.Model.Manager;
using obsario.Services;
using obsario.SharedConfiguration;
using Newtonsoft.Json;

namespace obsario.Manager.CardIssuing.RelayedAuthorizationProvider
{
    public class RelayedAuthorizationHttpClient : IRelayedAuthorizationHttpClient
    {
        private readonly HttpClient httpClient;
        private readonly string url;

        public RelayedAuthorizationHttpClient(
            IGlobalSettingsService globalSettingsService,
            ICardIssuingTraceService cardIssuingTraceService)
        {
            // One HttpClient is created per instance and reused for every request this instance
            // sends.
            httpClient = new HttpClient();
            // The base URL is read only here, so a later change to the setting is not seen by this
            // instance; paths are joined with a slash, so a base X becomes X/transaction.
            url = globalSettingsService.Value.CardIssuing.RelayedAuthorizationUrl;
        }

        public async Task SendTransactionAsync(PaymentInstrumentTransactionRequest request)
        {
            using var msg = new HttpRequestMessage(HttpMethod.Post, $"{url}/transaction");

            var json = JsonConvert.SerializeObject(request);
            msg.Content = new StringContent(json, Encoding.UTF8, "application/json");

            using var response = await httpClient.SendAsync(msg);
            // EnsureSuccessStatusCode throws HttpRequestException for any non-2xx status, so a
            // failure reaches callers as an exception, not a return value.
            response.EnsureSuccessStatusCode();
        }

        public async Task SendTransactionsAsync(PaymentInstrumentTransactionsRequest request)
        {
            using var msg = new HttpRequestMessage(HttpMethod.Post, $"{url}/transaction/add-multiple");

            var json = JsonConvert.SerializeObject(request);
            msg.Content = new StringContent(json, Encoding.UTF8, "application/json");

            using var response = await httpClient.SendAsync(msg);
            response.EnsureSuccessStatusCode();
        }

        public async Task DeleteTransactionAsync(PaymentInstrumentTransactionRequest request)
        {
            // This DELETE carries the serialized request as its body, the same way the POST calls
            // do.
            using var msg = new HttpRequestMessage(HttpMethod.Delete, $"{url}/transaction");

            var json = JsonConvert.SerializeObject(request);
            msg.Content = new StringContent(json, Encoding.UTF8, "application/json");

            using var response = await httpClient.SendAsync(msg);
            response.EnsureSuccessStatusCode();
        }

        public async Task DeleteAllTransactionsAsync(PaymentInstrumentTransactionsRequest request)
        {
            // Unlike the single delete, this one uses the multi-transaction request shape and a
            // path naming the payment instrument.
            using var msg = new HttpRequestMessage(HttpMethod.Delete, $"{url}/transaction/delete-by-payment-instrument");

            var json = JsonConvert.SerializeObject(request);
            msg.Content = new StringContent(json, Encoding.UTF8, "application/json");

            using var response = await httpClient.SendAsync(msg);
            response.EnsureSuccessStatusCode();
        }

        public async Task SendRulesAsync(PaymentInstrumentRulesRequest request)
        {
            using var msg = new HttpRequestMessage(HttpMethod.Post, $"{url}/rule");

            var json = JsonConvert.SerializeObject(request);
            msg.Content = new StringContent(json, Encoding.UTF8, "application/json");

            using var response = await httpClient.SendAsync(msg);
            response.EnsureSuccessStatusCode();
        }
    }
}
