/*
 * Client for the server's Sync endpoints: preparing, downloading and confirming an initial
 * database, exchanging sync packages, uploading a zip, and a few lookups. Each method first writes
 * the inherited Timeout property, then hands an action name and a payload to the base class. The
 * base class turns the action into a URL, adds headers, posts the request and either deserializes
 * the JSON reply or returns the raw stream. Because Timeout is shared state on the instance, the
 * value used is whatever the most recent call set before its request was built.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using System.IO;
using obsario.WebServices;
using obsario.Mobile.Core.WebServices.Models;
using Newtonsoft.Json;
using obsario.Model;
using obsario.WebServices.Models;
using System;

namespace obsario.Mobile.Core.WebServices
{
    public class SyncWebServiceClient : WebServiceClient
    {
		/// <summary>
		/// The backslash is turned into a slash by getUrl, so with WebServiceUrl "base" and action
		/// "Sync" the final address is "base/Sync/Sync".
		/// </summary>
		protected override string BaseUrl => $@"{WebServiceUrl}\Sync";

		public async Task<InitialResult> PrepareInitialDatabaseAsync(OBSARIOAuthentification auth, int? timeout = null, Dictionary<string, string> headersParams = null)
		{
            // A null timeout picks this method's own default of 120000 ms; any value given
            // replaces it. The base class reads Timeout when it creates the HttpClient.
            Timeout = !timeout.HasValue ? 120000 : timeout.Value;
            return await SendPostRequestAsync<InitialResult>("PrepareInitialDatabase", auth, headersParams).ConfigureAwait(false);
        }

		public async Task<Stream> DownloadInitialDatabaseAsync(DownloadInitialRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
		{
            Timeout = !timeout.HasValue ? 60000 : timeout.Value;
            // The response body comes back as a stream, not deserialized, so the caller reads the
            // downloaded database itself.
            return await SendStreamRequestAsync("DownloadInitialDatabase", request, headersParams).ConfigureAwait(false);
        }

		public async Task<WebServiceResult> NotifyInitialDoneAsync(OBSARIOAuthentification auth, int? timeout = null, Dictionary<string, string> headersParams = null)
		{
            Timeout = !timeout.HasValue ? 5000 : timeout.Value;
            return await SendPostRequestAsync<WebServiceResult>("NotifyInitialDone", auth, headersParams).ConfigureAwait(false);
        }

		public async Task<SyncResult> SyncAsync(SyncRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
		{
            // No override means the base DefaultTimeout of 30000 ms.
            Timeout = !timeout.HasValue ? DefaultTimeout : timeout.Value;
            return await SendPostRequestAsync<SyncResult>("Sync", request, headersParams).ConfigureAwait(false);
        }

		public async Task<WebServiceResult> NotifyPackagesProcessedAsync(PackagesProcessedRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
		{
            Timeout = !timeout.HasValue ? 10000 : timeout.Value;
            return await SendPostRequestAsync<WebServiceResult>("NotifyPackagesProcessed", request, headersParams).ConfigureAwait(false);
        }

		public async Task<UploadResult> UploadAsync(Stream zip, int? timeout = null, Dictionary<string, string> headersParams = null)
		{
            Timeout = !timeout.HasValue ? 120000 : timeout.Value;
            // The zip is passed as a Stream, so the base class posts it as raw StreamContent
            // rather than serializing it to JSON.
            return await SendPostRequestAsync<UploadResult>("Upload", zip, headersParams).ConfigureAwait(false);
        }

        public async Task<IsSyncAwaitedResult> IsSyncAwaitedAsync(OBSARIOAuthentification auth, int? timeout = null, Dictionary<string, string> headersParams = null)
        {
            Timeout = !timeout.HasValue ? 10000 : timeout.Value;
            return await SendPostRequestAsync<IsSyncAwaitedResult>("IsSyncAwaited", auth, headersParams).ConfigureAwait(false);
        }

		public async Task<SyncResult> GetDbUpdateAsync(OBSARIOAuthentification auth, int? timeout = null, Dictionary<string, string> headersParams = null)
		{
            Timeout = !timeout.HasValue ? DefaultTimeout : timeout.Value;
            return await SendPostRequestAsync<SyncResult>("GetDbUpdate", auth, headersParams).ConfigureAwait(false);
        }

		public async Task<PractitionerGuestResult> GetPractitionerGuestCountAsync(PractitionerGuestRequest request, int? timeout = null, Dictionary<string, string> headersParams = null)
		{
            Timeout = !timeout.HasValue ? 10000 : timeout.Value;
            return await SendPostRequestAsync<PractitionerGuestResult>("GetPractitionerGuestCount", request, headersParams).ConfigureAwait(false);
        }

		public async Task<SyncCommonTraductionsResult> GetCommonTraductionsAsync(OBSARIOAuthentification auth, int? timeout = null, Dictionary<string, string> headersParams = null)
		{
            Timeout = !timeout.HasValue ? 10000 : timeout.Value;
            return await SendPostRequestAsync<SyncCommonTraductionsResult>("GetCommonTraductions", auth, headersParams).ConfigureAwait(false);
        }
	}
}
