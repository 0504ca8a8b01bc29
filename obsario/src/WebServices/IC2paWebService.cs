/*
 * Declares one asynchronous check that sends a C2paRequest and returns a C2paResult, with a
 * Timeout of 10000.
 */
namespace obsario.WebServices
{
	using System.Threading.Tasks;

	using obsario.Attributes;
	using obsario.Model.Models;

	public interface IC2paWebService
	{
		[Timeout(10000)]
		Task<C2paResult> CheckAsync(C2paRequest request);
	}
}
