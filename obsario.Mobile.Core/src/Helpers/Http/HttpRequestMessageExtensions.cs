/*
 * Adds a cookie to an outgoing request's Cookie header, joining it to any existing cookies with ";
 * ".
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace obsario.Mobile.Core.Helpers.Http
{
    public static class HttpRequestMessageExtensions
    {
        public static void AppendCookie(HttpRequestMessage request, string name, string value)
        {
            string nameValue = name + "=" + value;

            if (request.Headers.TryGetValues("Cookie", out IEnumerable<string> values))
            {
                // Existing values are merged into a single header: "a=1" plus name b and value 2
                // gives "a=1; b=2".
                string cookies = string.Join("; ", values) + "; " + nameValue;
                request.Headers.Remove("Cookie");
                request.Headers.Add("Cookie", cookies);
            }
            else
            {
                request.Headers.Add("Cookie", nameValue);
            }
        }
    }
}
