/*
 * A flat export row linking an expense to an analytic axis, with its code, value, percentage and
 * rank order.
 */
namespace obsario.Model
{
    [Attributes.SkipTypeScriptGeneration]
    public class ViewExportAccAxeModel : obsarioModel
    {

        public string AxeCode { get; set; }
        public int AxeID { get; set; }
        public string AxeLibelleTradCode { get; set; }
        public string AxeSpecificCase { get; set; }
        public string AxeValeur { get; set; }
        /// <summary>
        /// Both report IDs are nullable, so a row may name either one, both, or neither.
        /// </summary>
        public int? DetailReportID { get; set; }
        public long ExpenseID { get; set; }
        public decimal? Percentage { get; set; }
        public short RankOrder { get; set; }
        public int? ReportID { get; set; }
        public string Value { get; set; }


        /* END OF GENERATED SQl FIELDS */
    }
}
