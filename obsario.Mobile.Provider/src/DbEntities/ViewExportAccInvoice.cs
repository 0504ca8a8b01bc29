/*
 * Maps a flat row of report, company, supplier, payment and reverse-charge values to an SQLite
 * table through sqlite-net, with each property reading the column of its own name. No property
 * carries PrimaryKey, so rows can be inserted and queried but not passed to sqlite-net's Update or
 * object Delete.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("ViewExportAccInvoices")]
public class ViewExportAccInvoice
{
    public int ReportID { get; set; }
    public int? ReportNumber { get; set; }
    public string ReportName { get; set; }
    /// <summary>
    /// ReportCreationDate is a non-nullable DateTime. The supplier, transfer, payment and
    /// accounting dates below are DateTime? and may be absent on any row.
    /// </summary>
    public DateTime ReportCreationDate { get; set; }
    public string ExpenseReportTypeTradCode { get; set; }
    public long? CompanyDeviseID { get; set; }
    public string CompanyDeviseSigle { get; set; }
    public string CompanyDeviseCode { get; set; }
    public string UserEntity { get; set; }
    public string CompanyCode { get; set; }
    /// <summary>
    /// Overheads and assets each get their own counterpart and auxiliary account columns, and
    /// nothing in this class chooses between the two.
    /// </summary>
    public string SupplierCounterPartAccountOverheads { get; set; }
    public string SupplierCounterPartAccountAssets { get; set; }
    public string SupplierCompteAuxiliaireOverheads { get; set; }
    public string SupplierCompteAuxiliaireAssets { get; set; }
    public string SupplierSwiftOrBic { get; set; }
    public string SupplierAccountNumber { get; set; }
    public string SupplierCode { get; set; }
    public string SupplierName { get; set; }
    public DateTime? SupplierInvoiceDate { get; set; }
    public DateTime? SupplierInvoiceDueDate { get; set; }
    public DateTime? BankTransferDate { get; set; }
    public DateTime? SupplierInvoicePaymentDate { get; set; }
    public DateTime? AccountingDate { get; set; }
    /// <summary>
    /// WithReverseCharge is nullable, so readers must treat null separately from false when
    /// deciding whether the debit and credit accounts and the rate apply.
    /// </summary>
    public bool? WithReverseCharge { get; set; }
    public string ReverseChargeDebitAccount { get; set; }
    public string ReverseChargeCreditAccount { get; set; }
    public decimal? ReverseChargeRate { get; set; }
    public string Type { get; set; }
    public string CompanyBankAccountingAccountForInvoice { get; set; }
    public string CompanyBankNameForInvoice { get; set; }
    public string SupplierInvoicePaymentMethodType { get; set; }
    public decimal? DepositAmountTTC { get; set; }
    public decimal? CompanyDepositAmountTTC { get; set; }
    public string UserMail { get; set; }
}
