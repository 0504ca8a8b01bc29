/*
 * Maps one supplier invoice display row to an SQLite table through sqlite-net, keyed by ID. It
 * carries status, supplier, amount, date, counter and payment values. StatusCode comes from
 * obsario.Model, which is why that namespace is imported. ID and InvoiceID are separate columns,
 * so primary-key lookups use ID, not InvoiceID.
 */
using System;
using SQLite;
using obsario.Model;

namespace obsario.Mobile.Provider.DbEntities;

[Table("ViewSupplierInvoiceDisplaies")]
public class ViewSupplierInvoiceDisplay
{
    [PrimaryKey]
    public int ID { get; set; }
    public string  InvoiceName { get; set; }
    public DateTime InvoiceDate { get; set; }
    /// <summary>
    /// StatusCode is required, while NextStatusCode is nullable, so a row can have no next status.
    /// </summary>
    public StatusCode StatusCode { get; set; }
    public StatusCode? NextStatusCode { get; set; }
    public string SupplierTradCode { get; set; }
    public DateTime? DueDate { get; set; }
    /// <summary>
    /// Source is a byte, so it can only hold values from 0 to 255.
    /// </summary>
    public byte Source { get; set; }
    public int InvoiceID { get; set; }
    public short? TermsOfPaymentDurationDays { get; set; }
    public string TermsOfPaymentPeriodStartDateType { get; set; }
    public string SupplierName { get; set; }
    public decimal? TotalAmount { get; set; }
    public decimal? CompanyTotalAmount { get; set; }
    public long? CurrencyID { get; set; }
    /// <summary>
    /// These three counts are int?, so a null count is possible and reads differently from zero.
    /// </summary>
    public int? CommentsCount { get; set; }
    public int? AlertCloneCount { get; set; }
    public int? IncompleteCount { get; set; }
    public DateTime? AccountingDate { get; set; }
    /// <summary>
    /// DueDate and ComputedDueDate are independent columns. Nothing in this class derives one from
    /// the other or from the payment term fields above.
    /// </summary>
    public DateTime? ComputedDueDate { get; set; }
    public DateTime? PaymentDate { get; set; }
    public string SupplierCode { get; set; }
    public DateTime? PostingDate { get; set; }
    public string PaymentMethodType { get; set; }
    public string Type { get; set; }
    public DateTime? Deleted { get; set; }
    public long? AlertCloneExpenseID { get; set; }
    public long HeaderExpenseID { get; set; }
    public bool IsPaid { get; set; }
    public int CompanyID { get; set; }
    public string InvoiceLinesDesignationsSummary { get; set; }
    public bool IsTerminated { get; set; }
    public string InvoiceStatus { get; set; }
    public string PaymentStatus { get; set; }
    public decimal? DepositAmountTTC { get; set; }
    public decimal? CompanyDepositAmountTTC { get; set; }
    public string SupplierCustomLogo_ID { get; set; }
    public int? InvoiceMailInformationId { get; set; }
    public string PurchaseOrderNumber { get; set; }
    public string InvoiceStatusTradCode { get; set; }


}
