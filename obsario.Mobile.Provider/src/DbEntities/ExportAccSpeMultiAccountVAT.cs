/*
 * Row shape for the ExportAccSpeMultiAccountVATs table, tying TaxMode, CodeTaxe and
 * AccountingAccount text to an ExpenseCategoryID, with an optional TaxTypeID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExportAccSpeMultiAccountVATs")]
    public class ExportAccSpeMultiAccountVAT
    {
        [PrimaryKey]
        public int ID { get; set;}
        public string TaxMode { get; set;}
        public string CodeTaxe { get; set;}
        public string AccountingAccount { get; set;}
        public int? TaxTypeID { get; set;}
        public int ExpenseCategoryID { get; set;}
    }
}
