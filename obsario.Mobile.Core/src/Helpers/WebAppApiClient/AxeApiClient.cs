/*
 * Asks the web app for axe values filtered by a list of parent axe values. It returns the
 * deserialized RenvedorAxeValuesModel and throws HttpRequestException on any non-success status.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using obsario.Model;
using Newtonsoft.Json;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    public class AxeApiClient
    {
        private readonly HttpClient httpClient;

        public AxeApiClient(IWebAppHttpClient webAppHttpClient)
        {
            httpClient = webAppHttpClient.Client;
        }

        public async Task<RenvedorAxeValuesModel> GetAxeValuesFilter(List<string> parentsAxeValues)
        {
            // The list is wrapped as {"query": [...]}; with default settings a null list is sent
            // as "query": null.
            var httpContent = new StringContent(JsonConvert.SerializeObject(new GetAxeValuesFilterRequest
            {
                query = parentsAxeValues
            }), Encoding.UTF8, "application/json");
            var response = await httpClient.PostAsync("api/axevaleur/getAxeValuesFilter", httpContent);
            response.EnsureSuccessStatusCode();

            return JsonConvert.DeserializeObject<RenvedorAxeValuesModel>(
                await response.Content.ReadAsStringAsync()
            );
        }

        /// <summary>
        /// Exists only to shape the body; the lowercase name is the wire name.
        /// </summary>
        private sealed class GetAxeValuesFilterRequest
        {
            public List<string> query { get; set; }
        }
    }
}
