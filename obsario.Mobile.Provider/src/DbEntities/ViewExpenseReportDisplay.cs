/*
 * Maps the ViewExpenseReportDisplaies table, one flattened row per expense report, with totals,
 * alert counts, status, affected user, company and report-type rules. The attributes are written
 * as SQLite.Table and SQLite.PrimaryKey because this file imports obsario.Model rather than the
 * SQLite namespace. Amounts come in two sets: one set sits beside DeviseID, and a Company-prefixed
 * set sits beside CompanyDeviseID. Status columns use the StatusCode enum from obsario.Model.
 */
using System;
using obsario.Model;

namespace obsario.Mobile.Provider.DbEntities
{
    [SQLite.Table("ViewExpenseReportDisplaies")]
    public partial class ViewExpenseReportDisplay
    {
        /// <summary>
        /// ID is the primary key, distinct from ExpenseReportID, and it is not auto-incremented, so
        /// each inserted row must carry its own unused ID.
        /// </summary>
        [SQLite.PrimaryKey]
        public int ID { get; set; }
        public int ExpenseReportID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Nullable amounts can be null rather than zero, so arithmetic on them propagates null;
        /// for example, an AmountTTC of null plus 10 gives null in C#.
        /// </summary>
        public decimal? AmountTTC { get; set; }

        public decimal? LimitOverflow { get; set; }

        public decimal? AmountReimbursed { get; set; }

        public int ExpensesCount { get; set; }

        public int IncompleteCount { get; set; }

        public int ExpenseReportTypeID { get; set; }

        public long DeviseID { get; set; }

        public int? BlockingAlert { get; set; }

        public int? WarningAlert { get; set; }

        public int? Comments { get; set; }

        public bool IsPlafondRaised { get; set; }

        public decimal? RaisedAmount { get; set; }

        public DateTime? MaxDate { get; set; }

        public DateTime? MinDate { get; set; }

        public DateTime? ModificationDate { get; set; }

        /// <summary>
        /// StatusCode comes from obsario.Model, so SQLite-net stores it as the enum's integer
        /// value.
        /// </summary>
        public StatusCode StatusCode { get; set; }

        public int? AffectedUserID { get; set; }

        public string AffectedUserName { get; set; }

        public string AffectedUserMail { get; set; }

        public DateTime? ValidationDate { get; set; }

        /// <summary>
        /// ToleranceBeforeAccountingProcess is a short, so when set it is limited to -32768 through
        /// 32767.
        /// </summary>
        public short? ToleranceBeforeAccountingProcess { get; set; }

        public DateTime? ReportConsideredPaidDate { get; set; }

        public int CompanyID { get; set; }

        public string CompanyName { get; set; }

        public int? ReportNumber { get; set; }

        public bool? CompanyIsExpertComptableClient { get; set; }

        public DateTime? AccountingDate { get; set; }

        public bool? IsDeleted { get; set; }

        /// <summary>
        /// Most count columns here are non-nullable ints, but MileageGoogleMapsDistanceDiffCount,
        /// AdvanceManualsCount and AlertVehicleStatusCount are nullable, so code reading them has
        /// to handle null.
        /// </summary>
        public int AlertVatCount { get; set; }

        public int AlertDayOffCount { get; set; }

        public int AlertCloneCount { get; set; }

        public int RebillableCount { get; set; }

        public decimal? CompanyAmountTTC { get; set; }

        public decimal? CompanyAmountReimbursed { get; set; }

        public decimal? CompanyLimitOverflow { get; set; }

        public decimal? CompanyRaisedAmount { get; set; }

        public long CompanyDeviseID { get; set; }

        public DateTime CreationDate { get; set; }

        public int AlertPerDiemMealCount { get; set; }

        public int? MileageGoogleMapsDistanceDiffCount { get; set; }

        public int? CheckStepID { get; set; }

        public int? ApprovalStepID { get; set; }

        public bool? ApproveBeforeCheck { get; set; }

        /// <summary>
        /// NextStatusCode is a nullable StatusCode, stored as the enum's integer value or as NULL.
        /// </summary>
        public StatusCode? NextStatusCode { get; set; }

        public int? AdvanceManualsCount { get; set; }

        public decimal? AdvanceRequestAmount { get; set; }

        public long? AdvanceRequestDeviseID { get; set; }

        public bool? AdvancePaymentRequestActivated { get; set; }

        public string AdvanceRequestComment { get; set; }

        public bool? ReportTypeAllowDelete { get; set; }

        public bool? ReportTypeAllowExpenseCreation { get; set; }

        public bool? ReportTypeAllowExpenseDelete { get; set; }

        public string ReportTypeAllowExpenseModification { get; set; }

        public string ReportMasterType { get; set; }

        public DateTime? MissionOrderConsideredExpiredDate { get; set; }
        public int? ValidationStepRemaining { get; set; }

        public string UserAvatarID { get; set; }

        public StatusCode? ReportTypeCanRecallUntilStatus { get; set; }

        public bool? ReportTypeSubmissionPeriodActivated { get; set; }

        public bool? ReportTypeSubmissionPeriodIdenticalEachMonth { get; set; }
         public int? AlertVehicleStatusCount { get; set; }

        /// <summary>
        /// ReportTypeCanSubmitReportMaxLimit is a nullable short, paired with the
        /// ReportTypeCanSubmitReportMaxLimitPeriod string; either can be null.
        /// </summary>
        public short? ReportTypeCanSubmitReportMaxLimit { get; set; }

        public string ReportTypeCanSubmitReportMaxLimitPeriod { get; set; }

        public string ReportTypeSubmissionDisallowCondition { get; set; }

        public bool? CompanyAutoAccounting { get; set; }

        public bool? ReportTypeAllowExpenseRefusal { get; set; }

        public string ReportTypeExpenseRefusalDefaultNameFormat { get; set; }

        public bool? ReportTypeExpenseRefusalAddToExistingReport { get; set; }

        public int RefusedExpensesCount { get; set; }

        public decimal? AdvanceRequestUpdatedAmount { get; set; }


    }
}
