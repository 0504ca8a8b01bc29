/*
 * Identifies a mission order by an int report ID and a long expense ID.
 */
using obsario.Attributes;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class MissionOrderPreApprovedExpensesQueryOptions
{
    public int? MissionOrderReportID { get; set; }
    public long? MissionOrderExpenseID { get; set; }
}
