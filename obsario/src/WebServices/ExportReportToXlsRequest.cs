/*
 * Request to export an expense report to XLS. The report is given either by a nullable numeric ID
 * or by a unique ID string.
 */
namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class ExportReportToXlsRequest
    {
        public OBSARIOAuthentification Auth { get; set; }
        public int? ExpenseReportID { get; set; }

        public string ExpenseReportUniqueID { get; set; }
    }
}
