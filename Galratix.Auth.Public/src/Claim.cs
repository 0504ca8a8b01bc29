/*
 * Name and value pair that Json.NET fills through private setters marked JsonProperty.
 */
using Newtonsoft.Json;

namespace Galratix.Auth.Public
{
    public class Claim
    {
        [JsonProperty]
        public string Name { get; private set; }

        [JsonProperty]
        public string Value { get; private set; }
    }
}
