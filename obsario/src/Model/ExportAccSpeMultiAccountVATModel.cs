/*
 * Maps an expense category, with a tax mode and an optional tax type, to an accounting account and
 * tax code for an export.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class ExportAccSpeMultiAccountVATModel : obsarioModel
    {
        public string AccountingAccount { get; set; }
        public string CodeTaxe { get; set; }
        public int ExpenseCategoryID { get; set; }
        public int ID { get; set; }
        public string TaxMode { get; set; }
        public int? TaxTypeID { get; set; }
    }
}
