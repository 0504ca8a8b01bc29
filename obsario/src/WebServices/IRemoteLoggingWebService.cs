/*
 * Declares four asynchronous logging calls, one per level, each sending a LoggingRequest and
 * returning a WebServiceResult.
 */
namespace obsario.WebServices
{
	using System.Threading.Tasks;

	using obsario.Attributes;

	public interface IRemoteLoggingWebService
	{
		/// <summary>
		/// All four calls use Timeout 3000, lower than any other Timeout in these web service
		/// interfaces.
		/// </summary>
		[Timeout(3000)]
		Task<WebServiceResult> DebugAsync(LoggingRequest request);

		[Timeout(3000)]
		Task<WebServiceResult> InfoAsync(LoggingRequest request);

		[Timeout(3000)]
		Task<WebServiceResult> WarnAsync(LoggingRequest request);

		[Timeout(3000)]
		Task<WebServiceResult> ErrorAsync(LoggingRequest request);
	}
}
