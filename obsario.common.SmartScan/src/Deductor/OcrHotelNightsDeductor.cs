/*
 * Finds the number of nights on a hotel bill. Lines are scanned top to bottom, and the first whole
 * number from 1 to MaxNights standing right before or after one of the NightStrings words is
 * returned. Lines are lower-cased and stripped of diacritics before matching, so the words are
 * expected in that form.
 */
using obsario.common.Helpers;
using obsario.common.SmartScan.Ocr;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace obsario.common.SmartScan.Deductor
{
    /// <summary>
    /// The number of nights of a hotel bill: a whole number written next to a night word
    /// ("3 nuits", "Nights: 2").
    /// </summary>
    public class OcrHotelNightsDeductor : OcrDeductor<int?, OcrHotelNightsDeductor.NightsSettings>
    {
        public class NightsSettings : OcrDeductorSettings
        {
            public List<string> NightStrings { get; set; }
            public int MaxNights { get; set; } = 60;
        }

        public OcrHotelNightsDeductor(NightsSettings settings) : base(settings) { }

        public override OcrDeductorResult<int?> Deduct(OcrDocument document)
        {
            foreach (var entry in document)
            {
                var text = CommonHelper.RemoveDiacritics(entry.String.Value.ToLower());
                foreach (var word in Settings.NightStrings ?? new List<string>())
                {
                    // Numbers written with a separator are skipped, so "2,5 nuits" or a price
                    // never counts.
                    foreach (var number in MendedNumbers(entry).Where(n => !n.ContainSeparator && n.Value >= 1 && n.Value <= Settings.MaxNights))
                    {
                        var n = Regex.Escape(number.AsString);
                        var w = Regex.Escape(word);
                        // The first pattern rejects a number preceded by a digit, so the 3 inside
                        // "13 nuits" is not matched. The second pattern allows "nights: 2" or
                        // "nights x 2" but rejects a number followed by a digit, dot or comma.
                        if (Regex.IsMatch(text, @"(?<!\d)" + n + @"\s*" + w + @"\b") || Regex.IsMatch(text, @"\b" + w + @"\s*[:x]?\s*" + n + @"(?![\d.,])"))
                            return new OcrDeductorResult<int?>((int)number.Value, entry.Box);
                    }
                }
            }
            // Null when no line matched.
            return null;
        }
    }
}
