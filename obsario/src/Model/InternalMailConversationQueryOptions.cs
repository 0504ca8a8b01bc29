/*
 * Filter options for internal mail conversations, scoped by report, expense or user, with an age
 * window in days and a list of expense types to exclude.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class InternalMailConversationQueryOptions
{
    public int? ReportID { get; set; }
    public int? ExpenseID { get; set; }
    public int? UserID { get; set; }
    public int? OpenOrClosedLessThanAgoIndays { get; set; }
    public List<string> ExcludedExpenseTypes { get; set; }
}
