/*
 * Holds one supplier invoice row for display, on an obsarioModel subclass. It covers invoice and
 * payment dates, amounts, supplier identity and bank details, alert and comment counts, status
 * codes, and linked mail information. Nothing is derived here, so a value such as ComputedDueDate
 * is whatever the filler set.
 */
using obsario.Attributes;
using obsario.Model;
using System;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ViewSupplierInvoiceDisplayModel : obsarioModel
    {
        public DateTime? AccountingDate { get; set; }
        /// <summary>
        /// The alert, comment and incomplete counts are nullable ints, so null and 0 are distinct.
        /// </summary>
        public int? AlertCloneCount { get; set; }
        public long? AlertCloneExpenseID { get; set; }
        public int? CommentsCount { get; set; }
        public decimal? CompanyDepositAmountTTC { get; set; }
        public int CompanyID { get; set; }
        public decimal? CompanyTotalAmount { get; set; }
        /// <summary>
        /// ComputedDueDate and DueDate are both stored; neither is calculated from
        /// TermsOfPaymentDurationDays here.
        /// </summary>
        public DateTime? ComputedDueDate { get; set; }
        public long? CurrencyID { get; set; }
        public DateTime? Deleted { get; set; }
        public decimal? DepositAmountTTC { get; set; }
        public DateTime? DueDate { get; set; }
        /// <summary>
        /// HeaderExpenseID is a long, while ID and InvoiceID are ints.
        /// </summary>
        public long HeaderExpenseID { get; set; }
        public int ID { get; set; }
        public int? IncompleteCount { get; set; }
        public DateTime InvoiceDate { get; set; }
        public int InvoiceID { get; set; }
        public string InvoiceLinesDesignationsSummary { get; set; }
        public int? InvoiceMailInformationId { get; set; }
        public string InvoiceName { get; set; }
        public string InvoiceStatus { get; set; }
        public string InvoiceStatusTradCode { get; set; }
        /// <summary>
        /// IsFraud is nullable, while IsPaid and IsTerminated are non-nullable and read false when
        /// unset.
        /// </summary>
        public bool? IsFraud { get; set; }
        public bool IsPaid { get; set; }
        public bool IsTerminated { get; set; }
        public string OcrIban { get; set; }
        public DateTime? PaymentDate { get; set; }
        public string PaymentMethodType { get; set; }
        public string PaymentStatus { get; set; }
        public DateTime? PostingDate { get; set; }
        /// <summary>
        /// Source is a byte, so it holds 0 to 255.
        /// </summary>
        public byte Source { get; set; }
        public string SupplierCode { get; set; }
        public string SupplierCustomLogo_ID { get; set; }
        public string SupplierIban { get; set; }
        public string SupplierName { get; set; }
        public string SupplierTradCode { get; set; }
        public short? TermsOfPaymentDurationDays { get; set; }
        public string TermsOfPaymentPeriodStartDateType { get; set; }
        public decimal? TotalAmount { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// StatusCode is always present, while NextStatusCode is nullable and reads null when no
        /// next status is set.
        /// </summary>
        public StatusCode StatusCode { get; set; }
        public StatusCode? NextStatusCode { get; set; }
        /// <summary>
        /// MailInformation is a nested model reference and is null unless assigned.
        /// </summary>
        public InvoiceMailInformationModel MailInformation { get; set; }
    }
}
