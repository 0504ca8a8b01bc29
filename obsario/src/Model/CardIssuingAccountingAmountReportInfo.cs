/*
 * Pairs an expense report's ID with its name as a minimal ID-to-name record.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class CardIssuingAccountingAmountReportInfo
    {
        public int ExpenseReportId { get; set; }
        public string ExpenseReportName { get; set; }
    }
}
