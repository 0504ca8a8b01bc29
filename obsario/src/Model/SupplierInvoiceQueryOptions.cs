/*
 * Supplier invoice query options. They inherit report criteria, paging and sorting from
 * ReportBaseQueryOptions and add a period, action status and user, invoice type and statuses,
 * payment filters, and analytics.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;

namespace obsario.Model;

[SkipTypeScriptResourceGeneration]
public class SupplierInvoiceQueryOptions : ReportBaseQueryOptions
{
    public string PeriodType { get; set; }
    public DateTime? PeriodFrom { get; set; }
    public DateTime? PeriodTo { get; set; }
    public int? ActionStatusCode { get; set; }
    public int? FutureActionStatusCode { get; set; }
    public int? ActionUserID { get; set; }
    public string InvoiceType { get; set; }
    public string Analytics { get; set; }
    public bool? IncludeSteps { get; set; }
    /// <summary>
    /// These lists have no initialiser, so they stay null unless assigned.
    /// </summary>
    public List<string> InvoiceStatuses { get; set; }
    public string PaymentStatus { get; set; }
    public List<string> PaymentMethodTypes { get; set; }
    public int? PaymentNumber { get; set; }
}
