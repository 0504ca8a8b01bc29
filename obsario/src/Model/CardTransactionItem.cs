/*
 * Represents one card transaction as listed to users, with amounts in two devises, the linked
 * expense and report state, and refusal details. Raw inputs such as NumberRaw, the holder names,
 * the description and the merchant fields feed the computed NumberFormat, CardHolderName and
 * Label. CanDeclareExpense and IsSameDevise derive flags from Status, JustificationStatus and the
 * devise IDs.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class CardTransactionItem
    {
        public int Id { get; set; }
        public DateTime? ValueDate { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Fallback source for NumberFormat when LastFour is empty; only its last four digits are
        /// shown.
        /// </summary>
        [SkipTypeScriptProperty]
        public int? NumberRaw { get; set; }
        public string LastFour { get; set; }
        /// <summary>
        /// Prefers LastFour padded to eight with '*'. Otherwise it takes NumberRaw modulo 10000 as
        /// four digits, e.g. 123456 gives "****3456", 42 gives "****0042", and a null NumberRaw
        /// gives "****0000".
        /// </summary>
        public string NumberFormat
        {
            get
            {
                if (!string.IsNullOrEmpty(LastFour)) return LastFour.PadLeft(8, '*');
                else return ((NumberRaw ?? 0) % 10000).ToString("D4").PadLeft(8, '*');
            }
        }
        [SkipTypeScriptProperty]
        public string CardHolderFirstName { get; set; }
        [SkipTypeScriptProperty]
        public string CardHolderLastName { get; set; }
        public string CardHolderName { get => new CardHolderName(CardHolderFirstName, CardHolderLastName).FormalName; }
        public string CardHolderEmail { get; set; }
        public string CardHolderAvatarId { get; set; }
        [SkipTypeScriptProperty]
        public string Description { get; set; }
        [SkipTypeScriptProperty]
        public string MerchantName { get; set; }
        [SkipTypeScriptProperty]
        public string MerchantCity { get; set; }
        /// <summary>
        /// A non-empty Description wins; otherwise the merchant name alone when there is no city,
        /// else "name - city". E.g. "Shop" with "Paris" gives "Shop - Paris", while a null name
        /// with a city gives " - Paris".
        /// </summary>
        public string Label { get =>
                !string.IsNullOrEmpty(this.Description)
                ? this.Description
                : string.IsNullOrEmpty(this.MerchantCity)
                    ? this.MerchantName ?? ""
                    : $"{this.MerchantName} - {this.MerchantCity}";
        }
        /// <summary>
        /// True only when Status matches one of the five values, ignoring case, and
        /// JustificationStatus is exactly "NoExpense" (case-sensitive). Status must be non-null,
        /// since Equals is called on it.
        /// </summary>
        public bool CanDeclareExpense => (this.Status.Equals("Authorised", StringComparison.OrdinalIgnoreCase) || this.Status.Equals("AuthAdjustmentAuthorised", StringComparison.OrdinalIgnoreCase) || this.Status.Equals("Captured", StringComparison.OrdinalIgnoreCase) || this.Status.Equals("Refunded", StringComparison.OrdinalIgnoreCase) || this.Status.Equals("CaptureReversed", StringComparison.OrdinalIgnoreCase))
            && this.JustificationStatus == "NoExpense";
        /// <summary>
        /// A missing OriginalDeviseId counts as a different devise, so the result is false rather
        /// than null.
        /// </summary>
        public bool IsSameDevise => this.OriginalDeviseId.HasValue ? this.OriginalDeviseId.Value == this.DeviseId : false;



        public string Status { get; set; }
        public decimal Amount { get; set; }
        public long DeviseId { get; set; }
        public string DeviseSigle { get; set; }
        public decimal OriginalAmount { get; set; }
        public long? OriginalDeviseId { get; set; }
        public string OriginalDeviseSigle { get; set; }
        public string JustificationStatus { get; set; }
        public long? ExpenseId { get; set; }
        public string ExpenseReportName { get; set; }
        public int ExpensesSplittedCount { get; set; }
        public string ExpenseCategoryIconGlyph { get; set; }
        public string ExpenseCategoryIconBgColor { get; set; }
        public string ExpenseCategoryIconTextColor { get; set; }
        [SkipTypeScriptProperty]
        public string ExpenseCategoryType { get; set; }
        public string ExpenseReference { get; set; }
        public decimal ReservedAmount { get; set; }
        public string MCC { get; set; }
        public string RefusalReason { get; set; }
        public string RefusalReasonTranslated { get; set; }
        [SkipTypeScriptProperty]
        public int? PaymentMethodId { get; set; }
        [SkipTypeScriptProperty]
        public bool? ReceiptProbatingDone { get; set; }
        [SkipTypeScriptProperty]
        public int? ExpenseReportActualStatusCode { get; set; }
        [SkipTypeScriptProperty]
        public int IssuedCardID { get; set; }
    }
}
