using obsario.common.Helpers;
using obsario.common.SmartScan.Ocr;
using System.Collections.Generic;
using System.Linq;

namespace obsario.common.SmartScan.Deductor
{
    /// <summary>
    /// The city (tourist) tax of a hotel bill: the amount on a line naming it, below the total.
    /// </summary>
    public class OcrHotelTaxAmountDeductor : OcrDeductor<OcrHotelTaxAmountDeductor.OcrTaxAmount, OcrHotelTaxAmountDeductor.TaxAmountSettings>
    {
        public class TaxAmountSettings : OcrDeductorSettings
        {
            public List<decimal> TaxeRates { get; set; }
            public List<string> Currencies { get; set; }
            public decimal AmountTTC { get; set; }
            public string Currency { get; set; }
            public List<string> LabelStrings { get; set; }
        }

        public class OcrTaxAmount
        {
            public decimal? Amount { get; set; }
            public string Currency { get; set; }
        }

        public OcrHotelTaxAmountDeductor(TaxAmountSettings settings) : base(settings) { }

        public override OcrDeductorResult<OcrTaxAmount> Deduct(OcrDocument document)
        {
            var found = LabeledAmount(document, Settings.LabelStrings, Settings.AmountTTC);
            if (found == null) return null;
            return new OcrDeductorResult<OcrTaxAmount>(new OcrTaxAmount() { Amount = found.Value, Currency = Settings.Currency }, found.Parent?.Box);
        }

        /// <summary>
        /// The first amount (written with a decimal separator, not a tax rate) on a line holding
        /// one of the labels; it must be below the total when a total was found. When the line
        /// has several amounts, the last one is taken (amounts stand at the right).
        /// </summary>
        internal static OcrDecimalValue LabeledAmount(OcrDocument document, List<string> labels, decimal amountTTC)
        {
            foreach (var entry in document)
            {
                if (!CommonHelper.RemoveDiacritics(entry.String.Value.ToLower()).ContainsAny(labels)) continue;
                var amount = entry.Numbers
                    .Where(n => n.ContainSeparator && n.Value > 0 && (amountTTC <= 0 || n.Value < amountTTC)
                        && !entry.String.Value.Contains(n.AsString + "%") && !entry.String.Value.Contains(n.AsString + " %"))
                    .LastOrDefault();
                if (amount != null) return amount;
            }
            return null;
        }
    }
}
