/*
 * Holds one tax line for an expense, linked by ExpenseID. TaxRate and the two NotForExport amounts
 * are nullable, so unset values read as null.
 */
using obsario.Attributes;
using obsario.Model;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ViewExportAccMultiVATModel : obsarioModel
    {
        public string ExpenseChargeAccount { get; set; }
        public long ExpenseID { get; set; }
        public string ExpenseRefDesc { get; set; }
        public decimal? HTLigneTaxeNotForExport { get; set; }
        public string TaxCode { get; set; }
        public long? TaxID { get; set; }
        public string TaxMode { get; set; }
        public decimal? TaxRate { get; set; }
        public decimal? TaxTotalAmountNotForExport { get; set; }
    }
}
