/*
 * One line of a web billing, tied to PlanSubWebBillingModel through PlanSubWebBillingID.
 */
using obsario.Attributes;


namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class PlanSubWebBillingLinesModel: obsarioModel
    {
        public int ID { get; set; }
        public int PlanSubWebBillingID { get; set; }
        public string Label { get; set; }
        public int? Qty { get; set; }
        public decimal? UnitPrice { get; set; }
        /// <summary>
        /// Stored as given. It is not computed from Qty, UnitPrice or DiscountPercentage in this
        /// class.
        /// </summary>
        public decimal? TotalLinePrice { get; set; }
        public decimal? DiscountPercentage { get; set; }
    }
}
