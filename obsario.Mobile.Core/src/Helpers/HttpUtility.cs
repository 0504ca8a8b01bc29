/*
 * Parses a URL query string after dropping one leading '?', so "?a=1" and "a=1" give the same
 * input; null throws ArgumentNullException.
 */
using System;

namespace obsario.Mobile.Core.Helpers
{
    public static class HttpUtility
    {
        public static HttpValueCollection ParseQueryString(string query)
        {
            if (query == null)
                throw new ArgumentNullException(nameof(query));
            if (query.Length > 0 && query[0] == '?')
                query = query.Substring(1);
            return new HttpValueCollection(query, true);
        }
    }
}
