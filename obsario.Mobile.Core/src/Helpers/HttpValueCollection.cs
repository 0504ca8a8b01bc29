/*
 * Holds query parameters in a collection whose keys ignore case, so a parsed or built query can be
 * edited by key and written out again.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text;

namespace obsario.Mobile.Core.Helpers
{
    /// <summary>
    /// Query-string parameters: parsed from "a=1&amp;b=2" and written back URL-encoded by ToString,
    /// a key given several values repeated (statuses=a&amp;statuses=b).
    /// </summary>
    public class HttpValueCollection : NameValueCollection
    {
        public HttpValueCollection() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        public HttpValueCollection(string query, bool urlEncoded) : this()
        {
            if (string.IsNullOrEmpty(query))
                return;

            foreach (string pair in query.Split('&'))
            {
                if (pair.Length == 0)
                    continue;

                // Only the first '=' splits a pair: "a=b=c" gives name a with value "b=c", and a
                // pair with no '=' gets an empty value.
                int equals = pair.IndexOf('=');
                string name = equals >= 0 ? pair.Substring(0, equals) : pair;
                string value = equals >= 0 ? pair.Substring(equals + 1) : string.Empty;

                // '+' becomes a space before unescaping, so "a+b" reads as "a b" while "%2B" stays
                // a plus.
                Add(urlEncoded ? Uri.UnescapeDataString(name.Replace('+', ' ')) : name,
                    urlEncoded ? Uri.UnescapeDataString(value.Replace('+', ' ')) : value);
            }
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            foreach (string key in AllKeys)
            {
                // A key added with only a null value has no value list, yet it is still written
                // out, as "key=".
                foreach (string value in GetValues(key) ?? new string[] { null })
                {
                    if (builder.Length > 0)
                        builder.Append('&');
                    builder.Append(Uri.EscapeDataString(key ?? string.Empty)).Append('=').Append(Uri.EscapeDataString(value ?? string.Empty));
                }
            }
            return builder.ToString();
        }
    }
}
