/*
 * A captured payment transaction with amounts, buyer mail, capture and payment dates, capture and
 * order numbers, card number, currency, merchant, method and a unique ID.
 */
using obsario.Attributes;

using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanSubWebCapturedTransactionModel: obsarioModel
    {
        public int ID { get; set; }
        public decimal AmountInCurrency { get; set; }
        public string BuyerMail { get; set; }
        public DateTime CaptureDate { get; set; }
        public string CaptureNumber { get; set; }
        public string CardNumber { get; set; }
        /// <summary>
        /// A string here, while the billing and price models use a numeric DeviseID.
        /// </summary>
        public string Currency { get; set; }
        public string MerchantID { get; set; }
        public string OrderNumber { get; set; }
        /// <summary>
        /// Held separately from AmountInCurrency. This class does not convert between them.
        /// </summary>
        public decimal PaymentAmount { get; set; }
        public DateTime PaymentDate { get; set; }
        public string PaymentMethod { get; set; }
        public string UniqueID { get; set; }
    }
}
