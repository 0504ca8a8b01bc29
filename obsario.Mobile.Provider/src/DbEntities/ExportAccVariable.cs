/*
 * Row shape for the ExportAccVariables table: a Code and Label ordered by SortOrder, with IsFor...
 * flags naming the export row kinds it belongs to; ExportAccRowItem and ExportAccVariableModule
 * rows carry its ID.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExportAccVariables")]
    public class ExportAccVariable
    {
        [PrimaryKey]
        public int ID { get; set; }
        public string QueryLevel { get; set; }
        public int SortOrder { get; set; }
        public string Label { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// The four IsFor...Row flags here and IsAvailableIfRegrouped are plain bool, while the
        /// later IsFor... flags are bool?, so only the later ones can be NULL.
        /// </summary>
        public bool IsForCounterPartRow { get; set; }
        public bool IsForChargeRow { get; set; }
        public bool IsForTaxeRow { get; set; }
        public bool IsForHeaderRow { get; set; }
        public bool IsAvailableIfRegrouped { get; set; }
        public string Type { get; set; }
        public bool? IsForReporting { get; set; }
        public int? PdfColSize { get; set; }
        public string AggregateFunction { get; set; }
        public bool? IsForDebitReverseChargeRow { get; set; }
        public bool? IsForCreditReverseChargeRow { get; set; }
        public bool? IsForDebitSupplierAccount { get; set; }
        public bool? IsForCreditBankAccount { get; set; }
    }

}
