/*
 * Error payload whose single code Json.NET sets through the private setter.
 */
using Newtonsoft.Json;

namespace Galratix.Auth.Public
{
    public class ErrorResponse
    {
        [JsonProperty]
        public ErrorCode ErrorCode { get; private set; }
    }
}
