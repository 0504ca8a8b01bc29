/*
 * Finds the first claim whose Name equals a given type, compared exactly and case-sensitively.
 */
using System.Collections.Generic;
using System.Linq;

namespace Galratix.Auth.Public
{
    public static class ClaimsExtensions
    {
        /// <summary>
        /// Returns null when nothing matches.
        /// </summary>
        public static Claim Find(this IEnumerable<Claim> claims, string claimType) => claims.FirstOrDefault(c => c.Name == claimType);
    }
}
