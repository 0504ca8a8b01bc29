using obsario.common.Helpers;
using obsario.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace obsario.common.SmartScan.Ocr
{
    /// <summary>
    /// The recognised text of a receipt as lines. Entries standing on the same line (words of a PDF
    /// page, or a label and its amount read apart) are merged, left to right, into one entry.
    /// Enumerating the document gives its lines from top to bottom.
    /// </summary>
    public class OcrDocument : IEnumerable<OcrTextEntry>
    {
        public class OcrSettings
        {
            public string Culture { get; set; }
            public DateTime? RequestDate { get; set; }
            public Dictionary<string, string> NumberReplacementStrings { get; set; }
        }

        public OcrDocument(List<OcrTextEntry> entries, OcrSettings settings)
        {
            Settings = settings;
            ByPosition = toLines(entries ?? new List<OcrTextEntry>());
        }

        public OcrSettings Settings { get; private set; }

        /// <summary>
        /// The lines, top to bottom.
        /// </summary>
        public List<OcrTextEntry> ByPosition { get; private set; }

        /// <summary>
        /// Two entries share a line when their vertical spans overlap by at least half the smaller
        /// height. Entries without a box stay lines of their own, in their order.
        /// </summary>
        private static List<OcrTextEntry> toLines(List<OcrTextEntry> entries)
        {
            var lines = new List<List<OcrTextEntry>>();
            foreach (var entry in entries.Where(e => e?.String != null && !string.IsNullOrWhiteSpace(e.String.Value)))
            {
                List<OcrTextEntry> line = null;
                if (entry.Box != null)
                    line = lines.FirstOrDefault(l => l[0].Box != null && sameLine(l[0].Box, entry.Box));
                if (line == null)
                    lines.Add(new List<OcrTextEntry>() { entry });
                else
                    line.Add(entry);
            }

            return lines.Select(l =>
            {
                if (l.Count == 1) return l[0];
                var words = l.OrderBy(e => e.Box.Left).ToList();
                var box = words.Select(w => w.Box).Aggregate(OcrRect.Union);
                return new OcrTextEntry(string.Join(" ", words.Select(w => w.String.Value.Trim())), box) { Language = words[0].Language, Page = words[0].Page };
            })
            .OrderBy(e => e.Box?.Top ?? 0)
            .ThenBy(e => e.Box?.Left ?? 0)
            .ToList();
        }

        private static bool sameLine(OcrRect a, OcrRect b)
        {
            var overlap = Math.Min(a.Bottom, b.Bottom) - Math.Max(a.Top, b.Top);
            var smaller = Math.Min(a.Bottom - a.Top, b.Bottom - b.Top);
            return smaller > 0 && overlap >= smaller / 2;
        }

        /// <summary>
        /// Runs the deductor TDeductor, built with the given settings, on this document.
        /// </summary>
        public OcrDeductorResult<TValue> Find<TDeductor, TValue, TSettings>(TSettings settings)
            where TDeductor : OcrDeductor<TValue, TSettings>
            where TSettings : OcrDeductorSettings
        {
            var deductor = (TDeductor)Activator.CreateInstance(typeof(TDeductor), settings);
            return deductor.Deduct(this);
        }

        /// <summary>
        /// The first of the top lines that reads as a name: at least 3 letters, mostly letters, no
        /// date, no amount and none of the excluded words.
        /// </summary>
        public OcrTextEntry HeaderLine(IEnumerable<string> excludedStrings, int maxLines)
        {
            return ByPosition.Take(maxLines > 0 ? maxLines : 5).FirstOrDefault(e =>
            {
                var text = e.String.Value.Trim();
                var letters = text.Count(char.IsLetter);
                var significant = text.Count(c => !char.IsWhiteSpace(c));
                return letters >= 3 && letters >= significant * 0.6m
                    && !e.Dates.Any() && !e.Numbers.Any(n => n.ContainSeparator)
                    && !CommonHelper.RemoveDiacritics(text.ToLower()).ContainsAny(excludedStrings);
            });
        }

        /// <summary>
        /// The text as read, one line per entry.
        /// </summary>
        public string ToHumanString()
        {
            return string.Join(Environment.NewLine, ByPosition.Select(e => e.String.Value));
        }

        public IEnumerator<OcrTextEntry> GetEnumerator()
        {
            return ByPosition.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
