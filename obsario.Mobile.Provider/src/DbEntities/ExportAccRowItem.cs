/*
 * Row shape for the ExportAccRowItems table, each tied to an ExportAccRowID and placed by
 * ColNumber and OrderInCell. The nullable formatting columns for dates, amounts, string cutting
 * and fill characters stay NULL when a setting is unused.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExportAccRowItems")]
    public class ExportAccRowItem
    {
        [PrimaryKey]
        public int ID { get; set; }
        public int ExportAccRowID { get; set; }
        public short ColNumber { get; set; }
        public short OrderInCell { get; set; }
        /// <summary>
        /// Non-nullable int, so it stores zero when unset, even on rows that only set TextConstant.
        /// </summary>
        public int ExportAccVariableID { get; set; }
        public string TextConstant { get; set; }
        public int? AxeID { get; set; }
        public string AxeSpecificCase { get; set; }
        public int? DateFormatID { get; set; }
        public string ChangeDateDay { get; set; }
        public string ChangeDateMonth { get; set; }
        public short? AmountNbDecimals { get; set; }
        public bool? AmountIsSigned { get; set; }
        public decimal? AmountCoef { get; set; }
        public short? CutStringCharKept { get; set; }
        public bool? CutStringIsLeft { get; set; }
        public string FulfillChar { get; set; }
        public bool? FulfillCharIsLeft { get; set; }
        public bool? NegativeAmountIsSigned { get; set; }
        public string PositiveAmountSubstitutionText { get; set; }
        public string NegativeAmountSubstitutionText { get; set; }
    }

}
