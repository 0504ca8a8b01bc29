/*
 * Holds nullable options for an expense lookup by report name, so each switch can stay unset
 * instead of false.
 */
using obsario.Attributes;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
[SkipTypeScriptGeneration]
public class ExpensesByReportNameQueryOptions
{
    public bool? IncludeExpenseAxeValues { get; set; }
    public bool? IncludeExpenseCategory { get; set; }
    public string ExpenseReportTypeMasterType { get; set; }
    public bool? IsReimbursed { get; set; }
}
