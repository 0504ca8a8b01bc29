/*
 * Lets a model build its own HttpContent body through ToHttpContent.
 */
using System.Net.Http;

namespace obsario.WebServices.Models
{
	public interface IHttpContentConvertible
	{
		HttpContent ToHttpContent();
	}
}
