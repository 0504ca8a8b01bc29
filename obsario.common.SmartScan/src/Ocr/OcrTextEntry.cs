/*
 * Holds one piece of recognised text and parses it at construction into numbers and dates. Each
 * parsed value points back to the entry through Parent, so a deductor holding only a number can
 * still reach its box. ParseNumbers treats the last separator as the decimal point. ParseDates
 * runs three date patterns and keeps only the matches that tryDate accepts as real calendar days.
 * Clone goes through the same constructor, so the copy's values are parsed afresh.
 */
using obsario.common.Helpers;
using Newtonsoft.Json;
using obsario.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace obsario.common.SmartScan.Ocr
{
    /// <summary>
    /// One piece of recognised text (a word or a line) with its box on the image, and the numbers
    /// and dates read in it.
    /// </summary>
    public class OcrTextEntry
    {
        // "1.250,00" / "1,250.00" (thousands and two decimals), else "42,50", "42.5" or "1250".
        private static readonly Regex numberRegex = new Regex(@"(?<!\d)(?:\d{1,3}(?:[.,]\d{3})+[.,]\d{2}|\d+(?:[.,]\d+)?)(?!\d)", RegexOptions.Compiled);
        /// <summary>
        /// Two one- or two-digit parts in either order, then a two- or four-digit year, with
        /// optional spaces around the separators. The lookarounds keep it from matching inside a
        /// longer run of digits, so "2026-03-12" does not match here.
        /// </summary>
        private static readonly Regex numericDateRegex = new Regex(@"(?<!\d)(\d{1,2})\s?[/.\-]\s?(\d{1,2})\s?[/.\-]\s?(\d{4}|\d{2})(?!\d)", RegexOptions.Compiled);
        /// <summary>
        /// Year first, as in "2026-03-12".
        /// </summary>
        private static readonly Regex isoDateRegex = new Regex(@"(?<!\d)(\d{4})[/.\-](\d{1,2})[/.\-](\d{1,2})(?!\d)", RegexOptions.Compiled);
        /// <summary>
        /// Day with an optional ordinal suffix and dot, then a month word of 3 to 9 letters, then a
        /// four-digit year, as in "1er mars 2026" or "3rd March, 2026".
        /// </summary>
        private static readonly Regex textDateRegex = new Regex(@"(?<!\d)(\d{1,2})(?:er|st|nd|rd|th)?\.?\s*([a-zéû]{3,9})\.?,?\s*(\d{4})(?!\d)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// The keys are lowercase and without diacritics because the month word is lowercased and
        /// stripped before lookup. A word missing here drops the whole text date.
        /// </summary>
        private static readonly Dictionary<string, int> monthNames = new Dictionary<string, int>()
        {
            { "jan", 1 }, { "janv", 1 }, { "janvier", 1 }, { "january", 1 }, { "januar", 1 }, { "enero", 1 }, { "gennaio", 1 },
            { "fev", 2 }, { "fevr", 2 }, { "fevrier", 2 }, { "feb", 2 }, { "february", 2 }, { "februar", 2 }, { "febrero", 2 }, { "febbraio", 2 },
            { "mar", 3 }, { "mars", 3 }, { "march", 3 }, { "marz", 3 }, { "maerz", 3 }, { "marzo", 3 },
            { "avr", 4 }, { "avril", 4 }, { "apr", 4 }, { "april", 4 }, { "abril", 4 }, { "aprile", 4 },
            { "mai", 5 }, { "may", 5 }, { "mayo", 5 }, { "maggio", 5 },
            { "juin", 6 }, { "jun", 6 }, { "june", 6 }, { "juni", 6 }, { "junio", 6 }, { "giugno", 6 },
            { "juil", 7 }, { "juillet", 7 }, { "jul", 7 }, { "july", 7 }, { "juli", 7 }, { "julio", 7 }, { "luglio", 7 },
            { "aout", 8 }, { "aug", 8 }, { "august", 8 }, { "agosto", 8 },
            { "sept", 9 }, { "sep", 9 }, { "septembre", 9 }, { "september", 9 }, { "septiembre", 9 }, { "settembre", 9 },
            { "oct", 10 }, { "octobre", 10 }, { "october", 10 }, { "okt", 10 }, { "oktober", 10 }, { "octubre", 10 }, { "ottobre", 10 },
            { "nov", 11 }, { "novembre", 11 }, { "november", 11 }, { "noviembre", 11 },
            { "dec", 12 }, { "decembre", 12 }, { "december", 12 }, { "dez", 12 }, { "dezember", 12 }, { "diciembre", 12 }, { "dicembre", 12 }
        };

        /// <summary>
        /// Leaves String null and Numbers and Dates empty; only the (text, box) constructor fills
        /// them.
        /// </summary>
        public OcrTextEntry() { }

        public OcrTextEntry(string text, OcrRect box)
        {
            // A null text becomes empty, so String.Value is never null and parsing gets a string.
            String = new OcrValue<string>() { Value = text ?? string.Empty, AsString = text ?? string.Empty, Parent = this };
            Box = box;
            Numbers = ParseNumbers(String.Value);
            // Parent lets a value lead back to its entry, as the tip deductor does with
            // found.Parent?.Box.
            Numbers.ForEach(n => n.Parent = this);
            Dates = ParseDates(String.Value);
            Dates.ForEach(d => d.Parent = this);
        }

        public OcrValue<string> String { get; set; }
        public OcrRect Box { get; set; }
        public string Language { get; set; }

        /// <summary>
        /// Index of the document page the text stands on.
        /// </summary>
        public int Page { get; set; }

        [JsonIgnore]
        public List<OcrDecimalValue> Numbers { get; private set; } = new List<OcrDecimalValue>();

        [JsonIgnore]
        public List<OcrDateValue> Dates { get; private set; } = new List<OcrDateValue>();

        /// <summary>
        /// A copy with fresh values and weights, sharing nothing with this entry.
        /// </summary>
        public OcrTextEntry Clone()
        {
            // Rebuilding through the constructor re-parses the text, so the copy's values and
            // weights are new objects.
            return new OcrTextEntry(String?.Value, Box == null ? null : (OcrRect)Box.Clone()) { Language = Language, Page = Page };
        }

        public override string ToString()
        {
            // Null for an entry made with the parameterless constructor.
            return String?.Value;
        }

        /// <summary>
        /// Every number of the text. "1.250,00" reads 1250.00, "42,50" 42.50 (with separator),
        /// "1250" 1250 (without). The written scale is kept: "12,345" is 12.345.
        /// </summary>
        public static List<OcrDecimalValue> ParseNumbers(string text)
        {
            var result = new List<OcrDecimalValue>();
            if (string.IsNullOrEmpty(text)) return result;
            foreach (Match m in numberRegex.Matches(text))
            {
                var s = m.Value;
                // Every separator before the last one is dropped as a thousands mark. "1.250,00"
                // becomes "1250" + "." + "00" = 1250.00, and "1.250" becomes 1.250.
                var lastSeparator = s.LastIndexOfAny(new[] { '.', ',' });
                string normalized = s;
                if (lastSeparator >= 0)
                    normalized = s.Substring(0, lastSeparator).Replace(".", "").Replace(",", "") + "." + s.Substring(lastSeparator + 1);
                // There is no sign style, so a minus sign is not part of the number. A digit run
                // too long for decimal fails TryParse and is skipped.
                if (decimal.TryParse(normalized, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var value))
                {
                    result.Add(new OcrDecimalValue()
                    {
                        Value = value,
                        AsString = s,
                        ContainSeparator = lastSeparator >= 0
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Every date of the text: "12/03/2026", "12.03.26", "2026-03-12", "12 mars 2026".
        /// Numeric dates are read day first; the month-first reading is kept beside it.
        /// </summary>
        public static List<OcrDateValue> ParseDates(string text)
        {
            var result = new List<OcrDateValue>();
            if (string.IsNullOrEmpty(text)) return result;

            foreach (Match m in numericDateRegex.Matches(text))
            {
                // For "03/04/2026": a=3 and b=4, so dayFirst is 3 April and monthFirst is 4 March.
                // Both are valid and differ, so MonthFirst keeps 4 March. "13/04/2026" gives only
                // dayFirst (13 April). "04/13/2026" gives only monthFirst (13 April), which
                // becomes Value with MonthFirst null.
                var a = int.Parse(m.Groups[1].Value);
                var b = int.Parse(m.Groups[2].Value);
                var year = toYear(m.Groups[3].Value);
                var dayFirst = tryDate(year, b, a);
                var monthFirst = tryDate(year, a, b);
                if (dayFirst == null && monthFirst == null) continue;
                result.Add(new OcrDateValue()
                {
                    Value = (dayFirst ?? monthFirst).Value,
                    MonthFirst = dayFirst != null && monthFirst != null && dayFirst != monthFirst ? monthFirst : null,
                    AsString = m.Value
                });
            }

            foreach (Match m in isoDateRegex.Matches(text))
            {
                var date = tryDate(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value));
                if (date != null)
                    result.Add(new OcrDateValue() { Value = date.Value, AsString = m.Value });
            }

            foreach (Match m in textDateRegex.Matches(text))
            {
                // "Févr." gives "févr", which is stripped to "fevr" and found as month 2.
                var name = CommonHelper.RemoveDiacritics(m.Groups[2].Value.ToLowerInvariant());
                if (!monthNames.TryGetValue(name, out var month)) continue;
                var date = tryDate(int.Parse(m.Groups[3].Value), month, int.Parse(m.Groups[1].Value));
                if (date != null)
                    result.Add(new OcrDateValue() { Value = date.Value, AsString = m.Value });
            }
            return result;
        }

        private static int toYear(string s)
        {
            var y = int.Parse(s);
            // A two-digit year is read as 20xx: "26" gives 2026.
            return s.Length == 2 ? 2000 + y : y;
        }

        private static DateTime? tryDate(int year, int month, int day)
        {
            // The year and month range checks come first because the || operator stops at the
            // first true test. DaysInMonth is then only called with a year and month it accepts; a
            // month of 13 or a year of 0000 would make it throw.
            if (year < 1900 || year > 2100 || month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month))
                return null;
            return new DateTime(year, month, day);
        }
    }
}
