using obsario.common.Helpers;
using obsario.common.SmartScan.Ocr;
using obsario.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.common.SmartScan.Deductor
{
    /// <summary>
    /// The VAT lines: a line naming a tax (or giving a known rate with "%") yields its rate and
    /// the tax amount, one tax per rate.
    /// </summary>
    public class OcrTaxeDeductor : OcrDeductor<OcrTaxes, OcrTaxeDeductor.TaxeSettings>
    {
        public class TaxeSettings : OcrDeductorSettings
        {
            public List<decimal> TaxeRates { get; set; }
            public decimal AmountDeducted { get; set; }
            public List<string> TaxeStrings { get; set; }
            public List<string> ExcludeStrings { get; set; }
            public decimal MaxRate { get; set; } = 30;
        }

        public OcrTaxeDeductor(TaxeSettings settings) : base(settings) { }

        public override OcrDeductorResult<OcrTaxes> Deduct(OcrDocument document)
        {
            var rates = Settings.TaxeRates ?? new List<decimal>();
            var taxes = new OcrTaxes();
            OcrRect box = null;
            foreach (var entry in document)
            {
                var text = CommonHelper.RemoveDiacritics(entry.String.Value.ToLower());
                if (text.ContainsAny(Settings.ExcludeStrings)) continue;
                var numbers = entry.Numbers;
                // The rate is a known rate, or a number written with "%".
                var rate = numbers.FirstOrDefault(n => n.Value > 0 && n.Value <= Settings.MaxRate
                    && (entry.String.Value.Contains(n.AsString + "%") || entry.String.Value.Contains(n.AsString + " %")));
                if (rate == null && text.ContainsAny(Settings.TaxeStrings))
                    rate = numbers.FirstOrDefault(n => rates.Contains(n.Value));
                if (rate == null || (rates.Any() && !rates.Contains(rate.Value))) continue;
                if (!text.ContainsAny(Settings.TaxeStrings) && !rates.Contains(rate.Value)) continue;
                if (taxes.Any(t => t.Rate == rate.Value)) continue;

                var amounts = numbers.Where(n => n != rate && n.ContainSeparator && n.Value > 0).Select(n => n.Value).ToList();
                var amount = pickTaxAmount(amounts, rate.Value);
                if (amount == null) continue;

                taxes.Add(rate.Value, amount.Value);
                box = box == null ? entry.Box : (entry.Box == null ? box : OcrRect.Union(box, entry.Box));
            }
            return taxes.Any() ? new OcrDeductorResult<OcrTaxes>(taxes, box) : null;
        }

        /// <summary>
        /// Among the amounts of a tax line, the one that is the rate's share of the total found,
        /// else the one that is the rate applied to another amount of the line (the base), else
        /// the only amount when it is below the total.
        /// </summary>
        private decimal? pickTaxAmount(List<decimal> amounts, decimal rate)
        {
            if (!amounts.Any()) return null;
            var total = Settings.AmountDeducted;
            if (total > 0)
            {
                var share = Math.Round(total * rate / (100 + rate), 2);
                var fromTotal = amounts.Where(a => Math.Abs(a - share) <= 0.02m).ToList();
                if (fromTotal.Any()) return fromTotal.First();
            }
            foreach (var a in amounts)
                if (amounts.Any(b => b != a && Math.Abs(Math.Round(b * rate / 100, 2) - a) <= 0.02m))
                    return a;
            if (amounts.Count == 1 && (total <= 0 || amounts[0] < total))
                return amounts[0];
            return null;
        }
    }
}
