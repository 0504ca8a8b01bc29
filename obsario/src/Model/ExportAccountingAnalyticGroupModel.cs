/*
 * Describes a named analytic group and its percentage rows. DeepComparable with SkipComparison
 * leaves ID, CompanyID and AxeValeurID out of comparison, so groups are compared by Name and
 * Percentages.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    [DeepComparable]
    [SkipComparison("ID, CompanyID, AxeValeurID")]
    public class ExportAccountingAnalyticGroupModel : obsarioModel
    {
        public int AxeValeurID { get; set; }
        public int CompanyID { get; set; }
        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// CompareTo names ExportAccountingAnalyticGroupPercentages as the counterpart of this list
        /// when comparing.
        /// </summary>
        [CompareTo("ExportAccountingAnalyticGroupPercentages")]
        public List<ExportAccountingAnalyticGroupPercentageModel> Percentages { get; set; }
    }
}
