/*
 * Describes one item placed in an accounting export row, linking ExportAccRowID to
 * ExportAccVariableID. It positions the item with ColNumber and OrderInCell and adds optional
 * formatting. That formatting covers amount coefficient, sign and decimals, negative and positive
 * substitution texts, string cutting, fill characters, date format and a text constant.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class ExportAccRowItemModel : obsarioModel
    {
        public decimal? AmountCoef { get; set; }
        public bool? AmountIsSigned { get; set; }
        public short? AmountNbDecimals { get; set; }
        public int? AxeID { get; set; }
        public string AxeSpecificCase { get; set; }
        public string ChangeDateDay { get; set; }
        public string ChangeDateMonth { get; set; }
        /// <summary>
        /// ColNumber and OrderInCell are the only non-nullable layout fields, so every item has a
        /// column and an order value.
        /// </summary>
        public short ColNumber { get; set; }
        public short? CutStringCharKept { get; set; }
        public bool? CutStringIsLeft { get; set; }
        public int? DateFormatID { get; set; }
        public int ExportAccRowID { get; set; }
        public int ExportAccVariableID { get; set; }
        public string FulfillChar { get; set; }
        public bool? FulfillCharIsLeft { get; set; }
        public int ID { get; set; }
        public bool? NegativeAmountIsSigned { get; set; }
        public string NegativeAmountSubstitutionText { get; set; }
        public short OrderInCell { get; set; }
        public string PositiveAmountSubstitutionText { get; set; }
        public string TextConstant { get; set; }
    }
}
