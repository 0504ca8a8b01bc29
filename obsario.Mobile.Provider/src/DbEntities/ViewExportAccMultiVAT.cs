/*
 * Maps per-tax lines of an expense, carrying ExpenseID and TaxID, to an SQLite table through
 * sqlite-net. No PrimaryKey or uniqueness is declared, so nothing here stops several rows from
 * sharing an ExpenseID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;

[Table("ViewExportAccMultiVATs")]
public class ViewExportAccMultiVAT
{
    public long ExpenseID  { get; set; }
    public string  ExpenseRefDesc { get; set; }
    public long?  TaxID { get; set; }
    public decimal?  TaxTotalAmountNotForExport { get; set; }
    public decimal? TaxRate { get; set; }
    public decimal? HTLigneTaxeNotForExport { get; set; }
    public string ExpenseChargeAccount { get; set; }
    public string TaxCode { get; set; }
    public string TaxMode { get; set; }
}
