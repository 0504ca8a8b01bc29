/*
 * Describes one percentage share of an axis value in an analytic group. Comparison ignores ID and
 * the group link, so the compared fields are AxeValeurID and Percentage.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    [DeepComparable]
    [SkipComparison("ID, ExportAccountingAnalyticGroupID")]
    public class ExportAccountingAnalyticGroupPercentageModel : obsarioModel
    {
        public int AxeValeurID { get; set; }
        public int ExportAccountingAnalyticGroupID { get; set; }
        public int ID { get; set; }
        public decimal Percentage { get; set; }

        /// <summary>
        /// Name, Code and AxeValeur are excluded from comparison as well, so changing only these
        /// does not count as a difference.
        /// </summary>
        [SkipComparison]
        public string Name { get; set; }
        [SkipComparison]
        public string Code { get; set; }
        [SkipComparison]
        public AxeValeurModel AxeValeur { get; set; }
    }
}
