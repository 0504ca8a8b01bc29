/*
 * Maps a flat report row to an SQLite table through sqlite-net, with each property reading the
 * column of its own name. The row holds report totals, user identity and organisation levels,
 * company currency, and supplier and bank values. There is no PrimaryKey property, so sqlite-net's
 * Update and object Delete cannot be applied to these rows.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("ViewExportAccReports")]
public class ViewExportAccReport
{
    public int ReportID { get; set; }
    public int? ReportNumber { get; set; }
    public string ReportName { get; set; }
    /// <summary>
    /// ReportCreationDate is non-nullable, unlike the supplier invoice, payment and accounting
    /// dates further down, which are DateTime? and may be null.
    /// </summary>
    public DateTime ReportCreationDate { get; set; }
    public string ExpenseReportTypeTradCode { get; set; }
    public string UserFirstName { get; set; }
    public string UserLastName { get; set; }
    public string UserMail { get; set; }
    public string UserEmployeeNumber { get; set; }
    public string UserAccountNumber { get; set; }
    public string UserSwiftOrBic { get; set; }
    public string UserJobTitle { get; set; }
    /// <summary>
    /// There are five fixed code and label pairs, so a user's structure is read as up to five
    /// levels. A sixth level would need new properties and columns.
    /// </summary>
    public string UserStructLvl1Code { get; set; }
    public string UserStructLvl1Lbl { get; set; }
    public string UserStructLvl2Code { get; set; }
    public string UserStructLvl2Lbl { get; set; }
    public string UserStructLvl3Code { get; set; }
    public string UserStructLvl3Lbl { get; set; }
    public string UserStructLvl4Code { get; set; }
    public string UserStructLvl4Lbl { get; set; }
    public string UserStructLvl5Code { get; set; }
    public string UserStructLvl5Lbl { get; set; }
    public string CompanyDeviseSigle { get; set; }
    public string CompanyDeviseCode { get; set; }
    public string UserEntity { get; set; }
    public string CompanyCode { get; set; }
    public string UserTaxPayerIdentificationNumber { get; set; }
    /// <summary>
    /// The supplier, reverse-charge and invoice bank columns share names and types with
    /// ViewExportAccInvoice, so values can be copied between the two classes without conversion.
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
    public bool? WithReverseCharge { get; set; }
    public string ReverseChargeDebitAccount { get; set; }
    public string ReverseChargeCreditAccount { get; set; }
    public decimal? ReverseChargeRate { get; set; }
    public DateTime? SupplierInvoicePaymentDate { get; set; }
    public DateTime? AccountingDate { get; set; }
    public string CompanyBankNameForReport { get; set; }
    public string CompanyBankAccountingAccountForReport { get; set; }
    public string SupplierInvoicePaymentMethodType { get; set; }
    public string CompanyBankAccountingAccountForInvoice { get; set; }
    public string CompanyBankNameForInvoice { get; set; }
    /// <summary>
    /// ReportAmount and ReportAmountReimbursable are plain decimal, so a missing total reads the
    /// same as zero. Like other decimals, they pass through SQLite's floating-point column type.
    /// </summary>
    public decimal ReportAmount { get; set; }
    public string UserDisplayName { get; set; }
    public string InvitedBy { get; set; }
    public decimal ReportAmountReimbursable { get; set; }
}
