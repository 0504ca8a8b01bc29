/*
 * Filters and Start/Limit paging for listing invoice payments by company and report master type.
 */
using obsario.Attributes;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class InvoicePaymentsQueryOptions
{
    public int? CompanyID { get; set; }
    public string ReportMasterType { get; set; }
    public int? Limit { get; set; }
    public int? Start { get; set; }
}
