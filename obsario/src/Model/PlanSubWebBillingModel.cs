/*
 * The header of a web billing, with date, currency, totals paid and VAT, VAT rate and type, a
 * number, a temporary flag and a conversion rate to euro. Its lines refer to it by ID, and this
 * class holds no list of them.
 */
using obsario.Attributes;

using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanSubWebBillingModel: obsarioModel
    {
        public int ID { get; set; }
        public DateTime BillingDate { get; set; }
        public long DeviseID { get; set; }
        public decimal? TotalPricePaid { get; set; }
        public decimal? TotalVAT { get; set; }
        public decimal? VATRate { get; set; }
        public string VATType { get; set; }
        public string FactNumber { get; set; }
        public bool? IsTemporary { get; set; }
        /// <summary>
        /// Nullable, so it may be absent.
        /// </summary>
        public decimal? PaymentCurrencyToEuroConvRate { get; set; }
    }
}
