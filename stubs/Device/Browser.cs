// Stands in for the phone's web browser: it shows one page at a time to the user, the page's address and its
// form's fields; the user fills them (set <field> <value>) and submits (tap <button>), and redirects are followed.
// A sign-in started by the app (WebAuthenticator) ends when a redirect reaches the app's callback address; back
// leaves the browser (a sign-in is then cancelled).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Device
{
    /// <summary>
    /// Fetches pages through one HttpClient that keeps cookies and follows redirects itself, so
    /// each hop is checked against a sign-in's callback address before it is requested; the parsed
    /// page is what Describe shows and what Set and Submit act on. Unlike a phone's browser,
    /// nothing is rendered and no script on the page runs.
    /// </summary>
    public static class Browser
    {
        const int MaxRedirects = 20;

        public class Page
        {
            public Uri Address;
            public int Status;
            public string Text;
            public string Method;
            public Uri Action;
            public List<(string Name, string Type)> Fields = new List<(string, string)>();
            public Dictionary<string, string> Values = new Dictionary<string, string>();
            public string Button;
        }

        static readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });
        static Page current;
        static Uri callback;
        static TaskCompletionSource<Uri> signIn;
        static int loading;

        /// <summary>Raised when the browser comes on screen.</summary>
        public static event Action Opened;

        /// <summary>The page on screen, null when the browser is closed.</summary>
        public static Page Current => Volatile.Read(ref current);

        public static bool Loading => Volatile.Read(ref loading) > 0;

        /// <summary>An address the app hands to the browser (a view intent).</summary>
        public static Task Open(Uri address)
        {
            Opened?.Invoke();
            return Load(new HttpRequestMessage(HttpMethod.Get, address));
        }

        /// <summary>The app's sign-in in the browser: ends with the callback address a redirect reaches.</summary>
        public static Task<Uri> Authenticate(Uri start, Uri callbackUrl)
        {
            signIn?.TrySetCanceled();
            signIn = new TaskCompletionSource<Uri>(TaskCreationOptions.RunContinuationsAsynchronously);
            callback = callbackUrl;
            var result = signIn.Task;
            _ = Open(start);
            return result;
        }

        public static void Set(string field, string value)
        {
            var page = Current ?? throw new TouchException("the browser is closed");
            var name = page.Fields.Select(f => f.Name).FirstOrDefault(n => n.Equals(field, StringComparison.OrdinalIgnoreCase))
                ?? throw new TouchException($"the page has no field {field}; it has: {string.Join(", ", page.Fields.Select(f => f.Name))}");
            page.Values[name] = value;
        }

        /// <summary>The form sent as its button sends it.</summary>
        public static Task Submit(string button)
        {
            var page = Current ?? throw new TouchException("the browser is closed");
            if (page.Action == null)
                throw new TouchException("the page has no form");
            if (button.Length > 0 && !button.Equals(page.Button, StringComparison.OrdinalIgnoreCase) && !button.Equals("submit", StringComparison.OrdinalIgnoreCase))
                throw new TouchException($"the page's button is {page.Button}");
            var form = new FormUrlEncodedContent(page.Values);
            if (page.Method == "post")
                return Load(new HttpRequestMessage(HttpMethod.Post, page.Action) { Content = form });
            var query = form.ReadAsStringAsync().Result;
            return Load(new HttpRequestMessage(HttpMethod.Get, new UriBuilder(page.Action) { Query = query }.Uri));
        }

        /// <summary>Back leaves the browser; a sign-in waiting in it is cancelled.</summary>
        public static bool Back()
        {
            if (Interlocked.Exchange(ref current, null) == null)
                return false;
            signIn?.TrySetCanceled();
            return true;
        }

        /// <summary>What the screen shows of the page: its address, and its form's fields with what is typed.</summary>
        public static IEnumerable<string> Describe()
        {
            var page = Current;
            if (page == null)
                yield break;
            yield return $"browser: {page.Address} ({page.Status})   ({(page.Action != null ? $"set <field> <value> | tap {page.Button} | " : "")}back)";
            if (page.Action != null)
            {
                var shown = page.Fields.Where(f => f.Type != "hidden").Select(f => $"{f.Name}={(f.Type == "password" && page.Values[f.Name].Length > 0 ? "\"***\"" : "\"" + page.Values[f.Name] + "\"")}");
                yield return $"   form ({page.Method} {page.Action.AbsolutePath}): {string.Join(", ", shown)}";
            }
            else if (!string.IsNullOrWhiteSpace(page.Text))
            {
                yield return "   " + page.Text;
            }
        }

        static async Task Load(HttpRequestMessage request)
        {
            Interlocked.Increment(ref loading);
            try
            {
                for (var i = 0; i < MaxRedirects; i++)
                {
                    if (callback != null && IsCallback(request.RequestUri, callback))
                    {
                        Volatile.Write(ref current, null);
                        callback = null;
                        signIn.TrySetResult(request.RequestUri);
                        return;
                    }
                    using var response = await client.SendAsync(request);
                    var location = response.Headers.Location;
                    if ((int)response.StatusCode / 100 == 3 && location != null)
                    {
                        request = new HttpRequestMessage(HttpMethod.Get, location.IsAbsoluteUri ? location : new Uri(request.RequestUri, location));
                        continue;
                    }
                    Volatile.Write(ref current, Parse(request.RequestUri, (int)response.StatusCode, await response.Content.ReadAsStringAsync()));
                    return;
                }
                Volatile.Write(ref current, new Page { Address = request.RequestUri, Text = "too many redirects" });
            }
            catch (Exception ex)
            {
                Volatile.Write(ref current, new Page { Address = request.RequestUri, Text = ex.Message });
            }
            finally
            {
                Interlocked.Decrement(ref loading);
            }
        }

        static Page Parse(Uri address, int status, string html)
        {
            var page = new Page { Address = address, Status = status };
            // Only the first form is read, with its input elements and its first button; a real
            // browser offers every form on the page, and also select and textarea fields.
            var form = Regex.Match(html, @"<form\b([^>]*)>(.*?)</form>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (form.Success)
            {
                var attributes = Attributes(form.Groups[1].Value);
                page.Method = attributes.TryGetValue("method", out var method) ? method.ToLowerInvariant() : "get";
                page.Action = attributes.TryGetValue("action", out var action) && action.Length > 0 ? new Uri(address, action) : address;
                foreach (Match input in Regex.Matches(form.Groups[2].Value, @"<input\b([^>]*?)/?>", RegexOptions.IgnoreCase))
                {
                    var a = Attributes(input.Groups[1].Value);
                    if (!a.TryGetValue("name", out var name))
                        continue;
                    page.Fields.Add((name, a.TryGetValue("type", out var type) ? type.ToLowerInvariant() : "text"));
                    page.Values[name] = a.TryGetValue("value", out var value) ? value : "";
                }
                var button = Regex.Match(form.Groups[2].Value, @"<button\b[^>]*>(.*?)</button>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                page.Button = button.Success ? WebUtility.HtmlDecode(Regex.Replace(button.Groups[1].Value, "<[^>]*>", "")).Trim().Replace(' ', '_') : "submit";
            }
            var text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html, @"<(script|style)\b.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]*>", " "));
            page.Text = Regex.Replace(text, @"\s+", " ").Trim();
            // The shown text is cut to 200 characters, whereas a real browser lets the user scroll
            // through the whole page.
            if (page.Text.Length > 200)
                page.Text = page.Text.Substring(0, 200) + "...";
            return page;
        }

        static Dictionary<string, string> Attributes(string text)
            => Regex.Matches(text, @"(\w[\w-]*)\s*=\s*(?:""([^""]*)""|'([^']*)')").Cast<Match>()
                .GroupBy(m => m.Groups[1].Value.ToLowerInvariant())
                .ToDictionary(g => g.Key, g => WebUtility.HtmlDecode(g.First().Groups[2].Success ? g.First().Groups[2].Value : g.First().Groups[3].Value));

        static bool IsCallback(Uri candidate, Uri callbackUrl)
            => string.Equals(candidate.Scheme, callbackUrl.Scheme, StringComparison.OrdinalIgnoreCase)
               && string.Equals(candidate.Authority, callbackUrl.Authority, StringComparison.OrdinalIgnoreCase)
               && string.Equals(candidate.AbsolutePath.TrimEnd('/'), callbackUrl.AbsolutePath.TrimEnd('/'), StringComparison.Ordinal);
    }
}
