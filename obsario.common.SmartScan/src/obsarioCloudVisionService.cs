using Newtonsoft.Json;
using obsario.Model;
using obsario.Services;
using obsario.SharedConfiguration;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace obsario.common.SmartScan
{
    /// <summary>
    /// The server-side scan: the picture goes, as base64, to the vision service with the user's
    /// hints, and the service answers the deduced result.
    /// </summary>
    public static class obsarioCloudVisionService
    {
        public class Request
        {
            public string DocumentID { get; set; }
            /// <summary>
            /// Base64 of the picture.
            /// </summary>
            public string Source { get; set; }
            public List<SmartScanCurrencyOption> NewCurrencies { get; set; }
            public SmartScanCurrencyOption UserCurrency { get; set; }
            public SmartScanCurrencyOption CompanyCurrency { get; set; }
            public List<SmartScanCountryCurrencyOption> CountriesCurrencies { get; set; }
            public List<decimal> TaxeRates { get; set; }
            public string Culture { get; set; }
            public string Username { get; set; }
            public int AccountID { get; set; }
            public int? CompanyID { get; set; }
            public bool PythonLayerActivated { get; set; }
            public bool ExcludedTermActivated { get; set; }
            public string AccountUniqueID { get; set; }
        }

        /// <summary>
        /// Posts the request to "{vision url}/scan"; without a dedicated vision URL the services
        /// URL plus "/vision" is used. A failed HTTP status throws HttpRequestException.
        /// </summary>
        public static async Task<SmartScanResult> ScanAsync(Request request, IHttpClientHandlerFactory httpClientHandlerFactory)
        {
            var serviceUri = GlobalSettings.Instance.Urls.Vision ?? (GlobalSettings.Instance.Urls.Services + "/vision");
            using (var httpClient = new HttpClient(httpClientHandlerFactory.GetHttpClientHandler()))
            {
                var content = new StringContent(JsonConvert.SerializeObject(request, GoogleCloudVisionSmartScanService.SerializerSettings));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                var response = await httpClient.PostAsync(serviceUri + "/scan", content);
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                var result = JsonConvert.DeserializeObject<SmartScanResult>(json, GoogleCloudVisionSmartScanService.SerializerSettings);
                result.DocumentID = request.DocumentID;
                return result;
            }
        }
    }
}
