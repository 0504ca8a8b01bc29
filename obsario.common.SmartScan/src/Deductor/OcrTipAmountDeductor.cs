/*
 * Finds the tip of a receipt by passing the document, the tip labels and the total with taxes to
 * OcrHotelTaxAmountDeductor.LabeledAmount. It then wraps the number that comes back with the
 * configured currency and the box it was read in.
 */
using obsario.common.SmartScan.Ocr;
using System.Collections.Generic;

namespace obsario.common.SmartScan.Deductor
{
    /// <summary>
    /// The tip: the amount on a line naming a tip, below the total.
    /// </summary>
    public class OcrTipAmountDeductor : OcrDeductor<OcrTipAmountDeductor.OcrTipAmount, OcrTipAmountDeductor.TipAmountSettings>
    {
        public class TipAmountSettings : OcrDeductorSettings
        {
            public List<decimal> TaxeRates { get; set; }
            public List<string> Currencies { get; set; }
            /// <summary>
            /// The total with taxes, passed to LabeledAmount as the ceiling the tip must stay
            /// below.
            /// </summary>
            public decimal AmountTTC { get; set; }
            public string Currency { get; set; }
            public List<string> LabelStrings { get; set; }
        }

        public class OcrTipAmount
        {
            public decimal? Amount { get; set; }
            public string Currency { get; set; }
        }

        public OcrTipAmountDeductor(TipAmountSettings settings) : base(settings) { }

        public override OcrDeductorResult<OcrTipAmount> Deduct(OcrDocument document)
        {
            var found = OcrHotelTaxAmountDeductor.LabeledAmount(document, Settings.LabelStrings, Settings.AmountTTC);
            if (found == null) return null;
            // The currency is copied from the settings, not read on the receipt. The box is that
            // of the number's parent entry, or null when the number has none.
            return new OcrDeductorResult<OcrTipAmount>(new OcrTipAmount() { Amount = found.Value, Currency = Settings.Currency }, found.Parent?.Box);
        }
    }
}
