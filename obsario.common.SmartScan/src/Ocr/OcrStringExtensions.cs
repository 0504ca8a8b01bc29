using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace obsario.common.SmartScan.Ocr
{
    /// <summary>
    /// Matching of OCR text against the word lists of the settings, ignoring case. A list item
    /// holding a backslash is a regex pattern (the currencies come wrapped in \b and escaped);
    /// any other item is matched as plain text.
    /// </summary>
    public static class OcrStringExtensions
    {
        private static Regex toRegex(string s)
        {
            return new Regex(s.Contains("\\") ? s : Regex.Escape(s), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        }

        private static IEnumerable<string> usable(IEnumerable<string> values)
        {
            return (values ?? Enumerable.Empty<string>()).Where(v => !string.IsNullOrEmpty(v));
        }

        public static bool ContainsAny(this string value, IEnumerable<string> values)
        {
            return value != null && usable(values).Any(v => toRegex(v).IsMatch(value));
        }

        /// <summary>
        /// How many of the list items occur in the text.
        /// </summary>
        public static int ContainsAnyCount(this string value, IEnumerable<string> values)
        {
            return value == null ? 0 : usable(values).Count(v => toRegex(v).IsMatch(value));
        }

        public static string ReplaceAll(this string value, IEnumerable<string> values, string replacement)
        {
            if (value == null) return null;
            foreach (var v in usable(values))
                value = toRegex(v).Replace(value, replacement);
            return value;
        }

        public static string RemoveAll(this string value, IEnumerable<string> values)
        {
            return value.ReplaceAll(values, string.Empty);
        }
    }
}
