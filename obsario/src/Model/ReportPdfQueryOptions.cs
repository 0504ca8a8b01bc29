/*
 * Requests PDF output for several reports, each given as a ReportPdfQuery, along with a culture
 * and a rebillable-export switch.
 */
using System.Collections.Generic;

namespace obsario.Model;

[Attributes.SkipTypeScriptResourceGeneration]
public class ReportPdfQueryOptions
{
    public List<ReportPdfQuery> Reports { get; set; }
    public bool IsRebillableExport { get; set; }
    public string Culture { get; set; }
}

[Attributes.SkipTypeScriptResourceGeneration]
public class ReportPdfQuery
{
    /// <summary>
    /// Instances are fixed once built, because both properties are get-only. expenseIDs defaults to
    /// null, and the caller's list is stored as given.
    /// </summary>
    public ReportPdfQuery(int reportID, List<long> expenseIDs = null)
    {
        ReportID = reportID;
        ExpenseIDs = expenseIDs;
    }

    public int ReportID { get; }
    public List<long> ExpenseIDs { get; }
}
