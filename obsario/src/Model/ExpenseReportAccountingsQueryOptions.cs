/*
 * Filters expense report accounting records by report number, company, date range and master type,
 * with Start and Limit for paging; every member can stay unset.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class ExpenseReportAccountingsQueryOptions
    {
        public int? ReportNumber { get; set; }
        public int? CompanyID { get; set; }
        public DateTime? DateMin { get; set; }
        public DateTime? DateMax { get; set; }
        public string ReportMasterType { get; set; }
        public int? Limit { get; set; }
        public int? Start { get; set; }
    }
}
