using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using obsario.Model.Models;
using obsario.Model.Services;
using obsario.SharedConfiguration;
using obsario.WebServices;

namespace obsario.common.Services
{
    /// <summary>
    /// Sends a file to the C2PA check service named by the C2pa settings and returns its answer:
    /// whether the file's content credentials say it was AI generated, and by what.
    /// </summary>
    public class C2paClient : IC2paClient
    {
        private static readonly HttpClient httpClient = new HttpClient();
        private readonly IGlobalSettingsService globalSettings;

        public C2paClient(IGlobalSettingsService globalSettings)
        {
            this.globalSettings = globalSettings;
        }

        public async Task<C2paResult> Check(MemoryStream file, string originalFilename)
        {
            file.Seek(0, SeekOrigin.Begin);
            var request = new C2paRequest
            {
                Stream = file,
                Extension = Path.GetExtension(originalFilename ?? string.Empty)
            };

            var address = new Uri(new Uri(globalSettings.Value.C2pa.C2paServerAddress), "Check");
            using (HttpResponseMessage response = await httpClient.PostAsync(address, request.ToHttpContent()).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                string json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<C2paResult>(json);
            }
        }
    }
}
