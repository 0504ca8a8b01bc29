using System.Text.RegularExpressions;

namespace obsario.common.Helpers
{
    public static class HtmlHelper
    {
        private static readonly Regex DangerousElements = new Regex(@"<\s*(script|style|iframe|object|embed|form)\b[^>]*>.*?<\s*/\s*\1\s*>|<\s*(script|style|iframe|object|embed|form|link|meta|base)\b[^>]*/?>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex EventAttributes = new Regex(@"\s+on\w+\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", RegexOptions.IgnoreCase);
        private static readonly Regex ScriptUrls = new Regex(@"(href|src)\s*=\s*([""']?)\s*(javascript|vbscript|data):[^""'\s>]*\2", RegexOptions.IgnoreCase);

        /// <summary>
        /// Removes from a message the markup that can run code: script-like elements, on*
        /// event attributes and javascript:/vbscript:/data: links. The rest of the markup stays.
        /// </summary>
        public static string Sanitize(string html)
        {
            if (string.IsNullOrEmpty(html))
            {
                return html;
            }

            html = DangerousElements.Replace(html, string.Empty);
            html = EventAttributes.Replace(html, string.Empty);
            return ScriptUrls.Replace(html, "$1=\"#\"");
        }
    }
}
