/*
 * Two period totals, both starting at 0: the full amount and the amount used for an average.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    [SkipTypeScriptGeneration]
    public class PeriodInfoModel
    {
        public decimal TotalAmount { get; set; } = 0;
        public decimal TotalAmountForAverage { get; set; } = 0;
    }
}
