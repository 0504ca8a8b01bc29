/*
 * Base HTTP client for the mobile web services. A subclass supplies BaseUrl, and its public Send
 * methods wrap the call. performPostRequestAsync or performGetRequestAsync builds the content, URL
 * and headers, and creates a fresh HttpClient for each call. sendRequest runs the call and
 * converts timeouts, connection failures and non-success status codes into SyncException codes.
 * performAction then deserializes the JSON body into the requested type. SendStreamRequestAsync
 * skips deserialization and returns the body stream. Headers always get AuthToken and MobileUID,
 * plus an insider-group header when the connected user has one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using obsario.Exceptions;
using obsario.Model;
using obsario.Mobile.Core.WebServices.Models;
using obsario.WebServices.Models;
using Newtonsoft.Json;

namespace obsario.Mobile.Core.WebServices
{
	public abstract class WebServiceClient : IDisposable
	{
		/// <summary>
		/// In milliseconds; subclasses use this when a call passes no timeout.
		/// </summary>
		protected const int DefaultTimeout = 30000;

		protected abstract string BaseUrl { get; }
		/// <summary>
		/// Static, so one address serves every client; it must be set before any request, because
		/// BaseUrl is built from it.
		/// </summary>
		public static string WebServiceUrl { get; set; }
		public int Timeout { get; set; }
		/// <summary>
		/// The factory is resolved from the container on first use; every request then gets a new
		/// handler from it.
		/// </summary>
		public Lazy<obsario.Services.IHttpClientHandlerFactory> HandlerFactory = new Lazy<obsario.Services.IHttpClientHandlerFactory>(ZendaNoFramework.ZendaNo.Resolve<obsario.Services.IHttpClientHandlerFactory>);

		protected async Task<T> SendPostRequestAsync<T>(string action, object args = null, Dictionary<string, string> headersParams = null)
		{
			Func<Task<HttpResponseMessage>> sendAction = () => performPostRequestAsync(action, args, headersParams);
			return await performAction<T>(sendAction);
		}

		protected async Task<T> SendGetRequestAsync<T>(string action, Dictionary<string, string> parameters, Dictionary<string, string> headersParams = null)
		{
			Func<Task<HttpResponseMessage>> sendAction = () => performGetRequestAsync(action, parameters, headersParams);
			return await performAction<T>(sendAction);
		}

		protected async Task<Stream> SendStreamRequestAsync(string action, object args = null, Dictionary<string, string> headersParams = null)
		{
			// Send-phase failures are already mapped by sendRequest; the catches below cover
			// reading the body stream.
			HttpResponseMessage response = await performPostRequestAsync(action, args, headersParams).ConfigureAwait(false);
			try
			{
				return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
			}
			catch (TaskCanceledException)
			{
				throw new SyncException(obsarioErrorCode.WsTimeout);
			}
			catch (HttpRequestException exception) when (exception.InnerException is System.Net.WebException)
			{
				throw new SyncException(obsarioErrorCode.WsNoConnection);
			}
			catch (System.Net.WebException)
			{
				throw new SyncException(obsarioErrorCode.WsNoConnection);
			}
		}

		private async Task<HttpResponseMessage> performPostRequestAsync(string action, object args = null, Dictionary<string, string> headerParams = null)
		{
			HttpContent content;
			// The order matters: a Stream is sent as-is, and a type that converts itself supplies
			// its own content. Anything else, including null (which becomes "null"), is sent as
			// JSON.
			if (args is Stream stream)
				content = new StreamContent(stream);
			else if (args is IHttpContentConvertible httpCc)
				content = httpCc.ToHttpContent();
            else
            {
                content = new StringContent(JsonConvert.SerializeObject(args));
                content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            }

			string url = getUrl(action);

			// Each call gets its own HttpClient, which is disposed when the method returns.
			using (HttpClient HttpClient = new HttpClient(HandlerFactory.Value.GetHttpClientHandler()))
			{
				HttpClient.Timeout = TimeSpan.FromMilliseconds(Timeout);
				// For POST the extra headers go on the content headers; the GET path puts them on
				// the request headers.
				_AddHeaderParameters(content.Headers, headerParams);

				Func<Task<HttpResponseMessage>> sendAction = () => HttpClient.PostAsync(url, content, new System.Threading.CancellationTokenSource(60000).Token);

				return await sendRequest(sendAction).ConfigureAwait(false);
			}
		}

		private async Task<HttpResponseMessage> performGetRequestAsync(string action, Dictionary<string, string> parameters, Dictionary<string, string> headerParams = null)
		{
			string url = getUrl(action, parameters);
			using var HttpClient = new HttpClient(HandlerFactory.Value.GetHttpClientHandler());
			using var requestMessage = new HttpRequestMessage(HttpMethod.Get, url);

			HttpClient.Timeout = TimeSpan.FromMilliseconds(Timeout);
			_AddHeaderParameters(requestMessage.Headers, headerParams);

			Func<Task<HttpResponseMessage>> sendAction = () => HttpClient.SendAsync(requestMessage, new System.Threading.CancellationTokenSource(60000).Token);

			return await sendRequest(sendAction).ConfigureAwait(false);
		}

		private string getUrl(string action, Dictionary<string, string> parameters = null)
		{
			// Backslashes from BaseUrl become slashes, so "base\Sync" plus "Sync" yields
			// "base/Sync/Sync".
			string result = $@"{BaseUrl}/{action}".Replace("\\", "/").Replace("\\", "/");
			if (parameters?.Count > 0)
			{
				var paramsSe = new StringBuilder();
				foreach (var p in parameters)
				{
					// The first pair gets "?" and later ones "&", so {a=1, b=2} appends
					// "?a=1&b=2". Keys and values are appended as given.
					var separator = paramsSe.Length == 0 ? "?" : "&";
					paramsSe.Append($"{separator}{p.Key}={p.Value}");
				}

				result += paramsSe;
			}
			return result;
		}

		private async Task<T> performAction<T>(Func<Task<HttpResponseMessage>> sendAction)
		{
			var response = await sendAction().ConfigureAwait(false);

			// The body is read outside the try, so only a failure to deserialize becomes
			// WsException.
			string strResult = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			try
			{
				return JsonConvert.DeserializeObject<T>(strResult);
			}
			catch (Exception)
			{
				throw new SyncException(obsarioErrorCode.WsException);
			}
		}

		private async Task<HttpResponseMessage> sendRequest(Func<Task<HttpResponseMessage>> sendAction)
		{
			HttpResponseMessage response;
			// Cancellation, including the HttpClient timeout, maps to WsTimeout. Network-level
			// failures map to WsNoConnection.
			try
			{
				response = await sendAction().ConfigureAwait(false);
				// A reply that is not a success status is rejected here, before any body is read.
				if (!response.IsSuccessStatusCode)
					throw new SyncException(obsarioErrorCode.WsException);
			}
			catch (TaskCanceledException)
			{
				throw new SyncException(obsarioErrorCode.WsTimeout);
			}
			catch (HttpRequestException exception) when (exception.InnerException is System.Net.WebException)
			{
				throw new SyncException(obsarioErrorCode.WsNoConnection);
			}
			catch (IOException) {
				throw new SyncException(obsarioErrorCode.WsNoConnection);
			}
			catch (System.Net.WebException)
			{
				throw new SyncException(obsarioErrorCode.WsNoConnection);
			}

			return response;
		}

		private static string _GetInsiderGroup()
        {
			// Returns null when there is no connected user, no account params, or no
			// "InsiderGroup" entry.
			AccountParamModel param = ZendaNoFramework.ZendaNo.Resolve<obsario.Provider.ConnectedUser>()?.AccountParams?.Find(p => p.Key == "InsiderGroup");
            return param?.Value;
		}

		private static void _AddHeaderParameters(HttpHeaders headers, Dictionary<string, string> headerParams)
		{
			// A dictionary passed by the caller gets the default entries added to it directly.
			headerParams = headerParams ?? new Dictionary<string, string>();
			// Values the caller supplied win; defaults only fill in keys that are missing.
			if (!headerParams.ContainsKey("AuthToken"))
				headerParams.Add("AuthToken", AppSettings.AuthToken);
			var insiderGrp = _GetInsiderGroup();
			// The insider-group header is only added when a non-empty value exists.
			if (!headerParams.ContainsKey("X-OBSARIO-Insider-Group") && !string.IsNullOrEmpty(insiderGrp))
				headerParams.Add("X-OBSARIO-Insider-Group", insiderGrp);
			if (!headerParams.ContainsKey("MobileUID"))
			{
				// The device id comes from the SyncMobileHelper registered in the default
				// container.
				var devResolver = ZendaNoFramework.ZendaNo.DefaultContainer.Resolve<Helpers.SyncMobileHelper>();
				headerParams.Add("MobileUID", devResolver.DeviceUniqueID);
			}
			foreach (var param in headerParams)
				headers.Add(param.Key, param.Value);
		}

		public void Dispose()
		{
		}
	}
}
