/*
 * A flat export row tying an advance to a report: its description and number, consumed amount,
 * remaining amount and split total.
 */
namespace obsario.Model
{
    [Attributes.SkipTypeScriptGeneration]
    public class ViewExportAccAdvanceModel : obsarioModel
    {

        public string AdvanceDescription { get; set; }
        public int? AdvanceNumber { get; set; }
        public decimal AffectedAmountLeft { get; set; }
        public decimal? ConsumedAdvanceAmount { get; set; }
        public decimal ExpenseTotalAmountSplitAdvances { get; set; }
        public int ReportID { get; set; }
        public string ViewID { get; set; }


        /* END OF GENERATED SQl FIELDS */
    }
}
