/*
 * One flat export row for a report type: account, entity, profile and category, with tax recovery
 * settings, an axe name and value, and alert amount and period. Many columns are nullable, so a
 * row can carry only the parts that apply to it.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class ReportTypeExportModel
    {
        public int AccountID { get; set; }
        public int ReportTypeID { get; set; }
        public string ReportType { get; set; }
        public string EntityName { get; set; }
        public string Profile { get; set; }
        public string CategoryName { get; set; }
        public decimal? TaxRecoverRate { get; set; }
        public bool TaxRecoverRateIsSpecFuel { get; set; }
        public int? TaxAutoCalculationID { get; set; }
        public decimal? Rate { get; set; }
        public string Company { get; set; }
        public string AxeName { get; set; }
        public DateTime? AxeDeleted { get; set; }
        public string AxeValue { get; set; }
        public bool? IsAlert { get; set; }
        public decimal? AlertAmount { get; set; }
        public string AlertPeriod { get; set; }
        public string Type { get; set; }
    }
}
