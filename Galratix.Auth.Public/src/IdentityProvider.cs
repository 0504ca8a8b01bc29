/*
 * Identifier and audience strings, both populated by Json.NET through private setters.
 */
using Newtonsoft.Json;

namespace Galratix.Auth.Public
{
    public class IdentityProvider
    {
        [JsonProperty]
        public string Id { get; private set; }

        [JsonProperty]
        public string Audience { get; private set; }
    }
}
