/*
 * User made of claims, searchable with Find, and memberships; either stays null when its JSON
 * property is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Galratix.Auth.Public
{
    public class User
    {
        [JsonProperty]
        public IEnumerable<Claim> Claims { get; private set; }

        [JsonProperty]
        public IEnumerable<UserMembership> Memberships { get; private set; }
    }
}
