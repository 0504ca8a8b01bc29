/*
 * Maps tax lines of an expense, with their report and company context, to an SQLite table through
 * sqlite-net. No PrimaryKey is declared.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("ViewExportAccTaxes")]
public class ViewExportAccTaxe
{
    public string CompanyName { get; set; }
    public bool? CompanyExportCreateAccountingFile { get; set; }
    public int ReportID { get; set; }
    public int ReportTypeId { get; set; }
    public string ReportName { get; set; }
    public int? ReportNumber { get; set; }
    public DateTime? ExpenseDate { get; set; }
    public string  ExpenseRef { get; set; }
    public string  ExpenseDescription { get; set; }
    /// <summary>
    /// TaxID, TaxTotalAmountNotForExport and TaxRate are non-nullable here but nullable in
    /// ViewExportAccTaxMultiVAT. Values moved from that class need a null check, because null
    /// cannot be stored in these properties.
    /// </summary>
    public long  TaxID { get; set; }
    public decimal  TaxTotalAmountNotForExport { get; set; }
    public decimal  TaxRate { get; set; }
    public string TaxAccount { get; set; }
    public decimal? TaxRecoverRate { get; set; }
    public long  ExpenseID { get; set; }
    public int? TaxTypesID { get; set; }
    public decimal  TaxRecoverAmount { get; set; }
    public decimal  TaxNotRecoverAmount { get; set; }
}
