/*
 * Membership listing its licences; Licences stays null if the JSON omits it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Galratix.Auth.Public
{
    public class UserMembership
    {
        [JsonProperty]
        public IEnumerable<Licence> Licences { get; private set; }
    }
}
