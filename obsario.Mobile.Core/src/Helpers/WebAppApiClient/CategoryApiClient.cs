/*
 * Fetches one expense category by id from the web app and deserializes it, throwing
 * HttpRequestException on any non-success status.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using obsario.Model;
using Newtonsoft.Json;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    public class CategoryApiClient
    {
        private readonly HttpClient httpClient;

        public CategoryApiClient(IWebAppHttpClient webAppHttpClient)
        {
            httpClient = webAppHttpClient.Client;
        }

        public async Task<ExpenseCategoryModel> GetCategory(int categoryId)
        {
            // The id goes straight into the path, so category 7 requests "api/expensecategory/7".
            var response = await httpClient.GetAsync($"api/expensecategory/{categoryId}");
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<ExpenseCategoryModel>(await response.Content.ReadAsStringAsync());
        }
    }
}
