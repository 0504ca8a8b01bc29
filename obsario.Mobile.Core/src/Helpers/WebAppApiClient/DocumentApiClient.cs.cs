/*
 * Downloads document bytes from the web app's Documents endpoints. Non-200 replies do not throw:
 * GetDocument returns an empty array and GetDocumentTranslationAsync returns null. Transport
 * failures propagate to the caller.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
    public class DocumentApiClient
    {
        private readonly HttpClient httpClient;

        public DocumentApiClient(IWebAppHttpClient webAppHttpClient)
        {
            httpClient = webAppHttpClient.Client;
        }

        public async Task<byte[]> GetDocument(string id)
        {
            try
            {
                HttpResponseMessage response = await httpClient.GetAsync("Documents/" + id);
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    // Callers detect a missing document by zero length, not by null.
                    return Array.Empty<byte>();
                }

                return await response.Content.ReadAsByteArrayAsync();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task<byte[]> GetDocumentTranslationAsync(string documentId, string culture)
        {
            try
            {
                HttpResponseMessage response = await httpClient.GetAsync($"Documents/check-and-translate/{documentId}");
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    // Unlike GetDocument, a non-200 reply gives null here.
                    return null;
                }

                return await response.Content.ReadAsByteArrayAsync();
            }
            catch (Exception e)
            {
                // The error is logged under the method name, then rethrown with its original stack
                // trace.
                RemoteLogging.Error(e, "GetDocumentTranslationAsync");
                throw;
            }
        }
    }
}
