/*
 * Base set of report query criteria: identity and status filters, Start/Limit paging, sorting,
 * date and amount ranges, and company, manager and validation scoping. SupplierInvoiceQueryOptions
 * extends it.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class ReportBaseQueryOptions
{
    public int? ID { get; set; }
    /// <summary>
    /// Status and the other list properties of this class have no initialiser, so they are null
    /// until assigned, unlike the options classes that start with empty lists. Readers must handle
    /// null.
    /// </summary>
    public List<int> Status { get; set; }
    public bool? Validation { get; set; }
    public int? UserID { get; set; }
    public int? Limit { get; set; }
    public int? Start { get; set; }
    public string SortKey { get; set; }
    public bool? SortReverse { get; set; }
    public bool? Active { get; set; }
    public DateTime? DateMin { get; set; }
    public DateTime? DateMax { get; set; }
    /// <summary>
    /// IncludeDeleted is a plain bool, false unless set, while most other filters here are
    /// nullable.
    /// </summary>
    public bool IncludeDeleted { get; set; }
    public decimal? AmountMin { get; set; }
    public decimal? AmountMax { get; set; }
    public string AmountType { get; set; }
    public string Predicate { get; set; }
    public int? CompanyID { get; set; }
    public int? ManagerID { get; set; }
    public int? ValidatedByID { get; set; }
    public int? NextStepStatus { get; set; }
    public int? CurrentStepStatus { get; set; }
    public bool? AlreadyValidated { get; set; }
    public List<int> EntitiesID { get; set; }
    public string DateType { get; set; }
    public string ReportPreset { get; set; }
    public List<int> IDs { get; set; }
    public int? ReportNumber { get; set; }
    public List<int> ReportUserIDs { get; set; }
    public string ReportWithExpenses { get; set; }
    public bool? OnlyAffectedManagerReports { get; set; }
    public string ReportMasterType { get; set; }
    public int? AccountingNumber { get; set; }
}
