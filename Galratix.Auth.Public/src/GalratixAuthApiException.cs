/*
 * HttpRequestException that also carries an ErrorResponse, assigned through a private setter.
 */
using Newtonsoft.Json;
using System.Net.Http;

namespace Galratix.Auth.Public
{
    public class GalratixAuthApiException : HttpRequestException
    {
        [JsonProperty]
        public ErrorResponse Response { get; private set; }
    }
}
