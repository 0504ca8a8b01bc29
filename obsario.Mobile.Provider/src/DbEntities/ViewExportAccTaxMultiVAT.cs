/*
 * Maps per-tax lines of an expense to an SQLite table through sqlite-net, repeating report and
 * company context on each line. ExpenseID and TaxID are present, but no PrimaryKey is declared.
 * Several lines can therefore share an expense, and rows cannot go through sqlite-net's Update or
 * object Delete.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("ViewExportAccTaxMultiVATs")]
public class ViewExportAccTaxMultiVAT
{
    public string CompanyName { get; set; }
    public bool? CompanyExportCreateAccountingFile { get; set; }
    public int ReportID { get; set; }
    public int ReportTypeId { get; set; }
    public string ReportName { get; set; }
    public int? ReportNumber { get; set; }
    public long ExpenseID { get; set; }
    public DateTime? ExpenseDate { get; set; }
    public string  ExpenseRef { get; set; }
    public string  ExpenseDescription { get; set; }
    public long? TaxID { get; set; }
    public decimal? TaxTotalAmountNotForExport { get; set; }
    public decimal? TaxRate { get; set; }
    public int? TaxTypesID { get; set; }
    public string TaxAccount { get; set; }
    public decimal? TaxRecoverRate { get; set; }
    public decimal? HTLigneTaxeNotForExport { get; set; }
    public string ExpenseChargeAccount { get; set; }
    public string TaxCode { get; set; }
    public string TaxCodeTradCode { get; set; }
    public string TaxMode { get; set; }
    public int? MultiVatID { get; set; }
    /// <summary>
    /// ViewID is a string, so it cannot be compared with the int and long ID columns without
    /// conversion.
    /// </summary>
    public string ViewID { get; set; }
    /// <summary>
    /// The four recover and not-recover amounts are plain decimal, unlike TaxRate and
    /// TaxRecoverRate above, so they can never be null.
    /// </summary>
    public decimal TaxRecoverAmount { get; set; }
    public decimal TaxRecoverAmountInImputDevise { get; set; }
    public decimal TaxNotRecoverAmount { get; set; }
    public decimal TaxNotRecoverAmountImputDevise { get; set; }
}
