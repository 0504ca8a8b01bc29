using obsario.common.Helpers;
using obsario.common.SmartScan.Ocr;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.common.SmartScan.Deductor
{
    /// <summary>
    /// The date of the receipt: the plausible date (not after the day of the request, not older
    /// than MaxAgeYears) written most often, the top one first, with a bonus for lines naming a
    /// date.
    /// </summary>
    public class OcrDateDeductor : OcrDeductor<DateTime?, OcrDateDeductor.DateSettings>
    {
        public class DateSettings : OcrDeductorSettings
        {
            public string Culture { get; set; }
            public int MaxAgeYears { get; set; } = 2;
            public List<string> DateStrings { get; set; }
            public List<string> MalusDateStrings { get; set; }
        }

        public OcrDateDeductor(DateSettings settings) : base(settings) { }

        /// <summary>
        /// US cultures write the month first.
        /// </summary>
        private bool monthFirst => (Settings.Culture ?? string.Empty).Replace('_', '-').ToLower() == "en-us";

        public override OcrDeductorResult<DateTime?> Deduct(OcrDocument document)
        {
            var reference = (document.Settings?.RequestDate ?? DateTime.Today).Date;
            var candidates = new List<OcrDateValue>();
            var position = 0;
            foreach (var entry in document)
            {
                position++;
                foreach (var date in entry.Dates)
                {
                    var value = monthFirst && date.MonthFirst != null ? date.MonthFirst.Value : date.Value;
                    if (value > reference.AddDays(1) || value < reference.AddYears(-Settings.MaxAgeYears))
                        continue;
                    date.Value = value;
                    date.Weight["DATE_CONFIDENCE"] = 1;
                    var text = CommonHelper.RemoveDiacritics(entry.String.Value.ToLower());
                    if (text.ContainsAny(Settings.DateStrings)) date.Weight["DATE_CONFIDENCE"] += 0.5m;
                    if (text.ContainsAny(Settings.MalusDateStrings)) date.Weight["DATE_CONFIDENCE"] -= 0.8m;
                    if (date.Weight["DATE_CONFIDENCE"] <= 0) continue;
                    // Top lines weigh more: 1 for the first line, 0.5 for the second...
                    date.Weight["POSITION"] = 1m / position;
                    candidates.Add(date);
                }
            }
            if (!candidates.Any()) return null;

            foreach (var date in candidates)
                date.Weight["REPEAT"] = candidates.Count(c => c != date && c.Value == date.Value);

            var best = CalculateProbability(candidates, "DATE_CONFIDENCE", "DATE_PROBABILITY").First();
            return new OcrDeductorResult<DateTime?>(best.Value, best.Parent?.Box);
        }
    }
}
