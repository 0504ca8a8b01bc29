/*
 * Exposes the HttpClient that callers use for web app requests.
 */
using System.Net.Http;

namespace obsario.Mobile.Core.Helpers.WebAppApiClient
{
	public interface IWebAppHttpClient
	{
		public HttpClient Client { get; }
	}
}
