/*
 * Models an export layout as rows of cells. Each cell holds an ordered list of InputTagModel
 * entries, and each tag describes a value and its formatting options. ExportColModel describes a
 * column by its header and width, separately from the rows. Each cell carries its own Row and Col,
 * so its position does not depend on list order.
 */
namespace obsario.Model
{
    using System;
    using System.Collections.Generic;
    using obsario.Attributes;

    [SkipTypeScriptResourceGeneration]
    public class ExportRowModel
    {
        public List<ExportCellModel> Cells { get; set; }
        /// <summary>
        /// Type is a free string, and nothing here limits which row kinds it can name.
        /// </summary>
        public string Type { get; set; }
    }

    [SkipTypeScriptResourceGeneration]
    public class ExportColModel
    {
        public string Header { get; set; }
        public int Width { get; set; }
    }

    [SkipTypeScriptResourceGeneration]
    public class ExportCellModel
    {
        public List<InputTagModel> Tags { get; set; }
        /// <summary>
        /// Row and Col are ints that default to 0, so an unset cell sits at the first row and
        /// column.
        /// </summary>
        public int Row { get; set; }
        public int Col { get; set; }
    }

    [SkipTypeScriptResourceGeneration]
    public class InputTagModel
    {
        /// <summary>
        /// The first six properties have lower-case names and none has a JsonProperty attribute, so
        /// their serialized names follow these names and the serializer's naming policy.
        /// </summary>
        public int id { get; set; }
        public string text { get; set; }
        public string label { get; set; }
        public string type { get; set; }
        public int? axeID { get; set; }
        public string constantValue { get; set; }
        /// <summary>
        /// Every formatting option below is nullable, so null marks an option that is not set for
        /// this tag.
        /// </summary>
        public Int16? CutStringCharKept { get; set; }
        public bool? CutStringIsLeft { get; set; }
        public string FulfillChar { get; set; }
        public bool? FulfillCharIsLeft { get; set; }
        public int? DateFormatID { get; set; }
        public string ChangeDateDay { get; set; }
        public string ChangeDateMonth { get; set; }
        public Int16? AmountNbDecimals { get; set; }
        public bool? AmountIsSigned { get; set; }
        public decimal? AmountCoef { get; set; }
        public string AxeSpecificCase { get; set; }
        public string QueryLevel { get; set; }
        public bool? NegativeAmountIsSigned { get; set; }
        public string PositiveAmountSubstitutionText { get; set; }
        public string NegativeAmountSubstitutionText { get; set; }
        public string PositiveAmountExportChoice { get; set; }
        public string NegativeAmountExportChoice { get; set; }
    }
}
