/*
 * A flat display row for one expense report. It holds counts, alerts, amounts in the report
 * currency and in the company currency, approval and check step IDs, dates, and the settings of
 * the report's type. It has no logic and no member attributes, so each value is only what the data
 * source supplies.
 */
using System;

namespace obsario.Model
{
    [Attributes.SkipTypeScriptGeneration]
    public class ViewExpenseReportDisplayModel : obsarioModel
    {
        public DateTime? AccountingDate { get; set; }
        public int? AdvanceManualsCount { get; set; }
        public bool? AdvancePaymentRequestActivated { get; set; }
        public decimal? AdvanceRequestAmount { get; set; }
        public string AdvanceRequestComment { get; set; }
        public long? AdvanceRequestDeviseID { get; set; }
        public decimal? AdvanceRequestUpdatedAmount { get; set; }
        public int? AffectedUserID { get; set; }
        public string AffectedUserMail { get; set; }
        public string AffectedUserName { get; set; }
        /// <summary>
        /// These four alert counts are non-nullable and read as zero when absent, while the vehicle
        /// status count below is nullable.
        /// </summary>
        public int AlertCloneCount { get; set; }
        public int AlertDayOffCount { get; set; }
        public int AlertPerDiemMealCount { get; set; }
        public int AlertVatCount { get; set; }
        public int? AlertVehicleStatusCount { get; set; }
        public decimal? AmountReimbursed { get; set; }
        /// <summary>
        /// Report-currency amounts; the Company-prefixed fields hold the matching values in the
        /// company currency.
        /// </summary>
        public decimal? AmountTTC { get; set; }
        public int? ApprovalStepID { get; set; }
        public bool? ApproveBeforeCheck { get; set; }
        public int? BlockingAlert { get; set; }
        public int? CheckStepID { get; set; }
        public int? Comments { get; set; }
        public decimal? CompanyAmountReimbursed { get; set; }
        public decimal? CompanyAmountTTC { get; set; }
        public bool? CompanyAutoAccounting { get; set; }
        /// <summary>
        /// Both currency IDs are long and non-nullable, so a row always carries a report currency
        /// and a company currency.
        /// </summary>
        public long CompanyDeviseID { get; set; }
        public int CompanyID { get; set; }
        public bool? CompanyIsExpertComptableClient { get; set; }
        public decimal? CompanyLimitOverflow { get; set; }
        public string CompanyName { get; set; }
        public decimal? CompanyRaisedAmount { get; set; }
        public DateTime CreationDate { get; set; }
        public long DeviseID { get; set; }
        /// <summary>
        /// Separate from ID, so the row key and the report key need not be the same value.
        /// </summary>
        public int ExpenseReportID { get; set; }
        public int ExpenseReportTypeID { get; set; }
        public int ExpensesCount { get; set; }
        public int ID { get; set; }
        public int IncompleteCount { get; set; }
        public bool? IsDeleted { get; set; }
        public bool IsPlafondRaised { get; set; }
        public decimal? LimitOverflow { get; set; }
        public DateTime? MaxDate { get; set; }
        public int? MileageGoogleMapsDistanceDiffCount { get; set; }
        public DateTime? MinDate { get; set; }
        public DateTime? MissionOrderConsideredExpiredDate { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string Name { get; set; }

        public decimal? RaisedAmount { get; set; }
        public int RebillableCount { get; set; }
        public int RefusedExpensesCount { get; set; }
        public DateTime? ReportConsideredPaidDate { get; set; }
        public string ReportMasterType { get; set; }
        public int? ReportNumber { get; set; }
        public bool? ReportTypeAllowDelete { get; set; }
        public bool? ReportTypeAllowExpenseCreation { get; set; }
        public bool? ReportTypeAllowExpenseDelete { get; set; }
        /// <summary>
        /// A string, unlike the neighbouring bool? flags, so it can hold more than allow or deny.
        /// </summary>
        public string ReportTypeAllowExpenseModification { get; set; }
        public bool? ReportTypeAllowExpenseRefusal { get; set; }
        /// <summary>
        /// The maximum and its period string go together; either may be null on its own.
        /// </summary>
        public short? ReportTypeCanSubmitReportMaxLimit { get; set; }
        public string ReportTypeCanSubmitReportMaxLimitPeriod { get; set; }
        public bool? ReportTypeExpenseRefusalAddToExistingReport { get; set; }
        public string ReportTypeExpenseRefusalDefaultNameFormat { get; set; }
        public string ReportTypeSubmissionDisallowCondition { get; set; }
        public bool? ReportTypeSubmissionPeriodActivated { get; set; }
        public bool? ReportTypeSubmissionPeriodIdenticalEachMonth { get; set; }
        public short? ToleranceBeforeAccountingProcess { get; set; }
        public string UserAvatarID { get; set; }
        public DateTime? ValidationDate { get; set; }
        public int? ValidationStepRemaining { get; set; }
        public int? WarningAlert { get; set; }
        /// <summary>
        /// Nullable enum, so a report type may set no recall limit.
        /// </summary>
        public StatusCode? ReportTypeCanRecallUntilStatus { get; set; }
    }
}
