/*
 * Three card transaction counters: today, this month, and not yet justified.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class CardTransactionStats
    {
        public int TodayCount { get; set; }
        public int ThisMonthCount { get; set; }
        public int NotJustifiedCount { get; set; }
    }
}
