using System.Net.Http;

namespace obsario.Services
{
	/// <summary>
	/// Service used to get a HttpClientHandle which is defined in each platform
	/// </summary>
	public interface IHttpClientHandlerFactory
	{
		/// <summary>
		/// Return the specific instance of HttpClientHandler depending on the platform
		/// </summary>
		/// <returns></returns>
		HttpMessageHandler GetHttpClientHandler();
	}
}
