/*
 * Licence identified by its service provider Guid, read in through JsonProperty.
 */
using System;
using Newtonsoft.Json;

namespace Galratix.Auth.Public
{
    public class Licence
    {
        [JsonProperty]
        public Guid ServiceProviderId { get; private set; }
    }
}
