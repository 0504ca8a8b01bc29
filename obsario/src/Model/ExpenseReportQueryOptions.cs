/*
 * Extends ReportBaseQueryOptions with expense report filters: a submitted-before date, alert and
 * flag switches, accounting-mode switches and a report type. Every member is nullable, so a caller
 * can leave any of them unset.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [obsario.Attributes.SkipTypeScriptResourceGeneration]
    public class ExpenseReportQueryOptions : ReportBaseQueryOptions
    {
        public DateTime? SubmitedBefore { get; set; }
        public bool? HasAlertPlafond { get; set; }
        public bool? HasAlertVat { get; set; }
        public bool? HasAlertClone { get; set; }
        public bool? HasAlertDayOff { get; set; }
        public bool? HasRebillable { get; set; }
        public bool? HasCommented { get; set; }
        public bool? HasNothing { get; set; }
        public bool? HasAlertPerDiemMeal { get; set; }
        /// <summary>
        /// Unlike the other Has members, this one is a string rather than a bool.
        /// </summary>
        public string HasConversationsWithStatus { get; set; }
        public bool? HasAlertVehicleStatus { get; set; }
        public bool? FromMobile { get; set; }
        public bool? OnlyLocked { get; set; }

        public bool? OnlyManualAccounting { get; set; }
        public bool? OnlyAutomaticAccounting { get; set; }
        public bool? Accounting { get; set; }

        public int? ReportTypeId { get; set; }
        public bool? IncludeRefusedExpensesCount { get; set; }
    }
}
