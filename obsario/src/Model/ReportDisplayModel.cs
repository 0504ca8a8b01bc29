/*
 * Flattens one report for display: its amounts, expense and alert counts, workflow status and
 * assignee, company-side totals, advance request data and report type settings. The only logic
 * reads ReportMasterType, a string matched against the literals "Reports", "MissionOrders" and
 * "SupplierInvoices"; CanExemptApproval and the three Is properties all derive from it, so a
 * change to those values must be made in each comparison here.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class ReportDisplayModel
    {
        public long ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Amounts are nullable, so null means no value was given, not zero; callers must handle
        /// null before adding them.
        /// </summary>
        public decimal? AmountTTC { get; set; }
        public decimal? LimitOverflow { get; set; }
        public decimal? AmountReimbursed { get; set; }
        /// <summary>
        /// Nombre de dépenses
        /// </summary>
        public int ExpensesCount { get; set; }
        /// <summary>
        /// Nombre de dépenses incomplètes
        /// </summary>
        public int IncompleteCount { get; set; }
        public string Currency { get; set; }
        public bool Active { get; set; }
        public int ExpenseReportTypeID { get; set; }
        public long DeviseID { get; set; }
        /// <summary>
        /// These three counts are nullable, unlike the int alert counters further down, so each may
        /// be absent rather than 0.
        /// </summary>
        public int? BlockingAlert { get; set; }
        public int? WarningAlert { get; set; }
        public int? Comments { get; set; }
        public bool IsPlafondRaised { get; set; }
        public decimal? RaisedAmount { get; set; }
        public DateTime? MaxDate { get; set; }
        public DateTime? MinDate { get; set; }
        public DateTime? ModificationDate { get; set; }
        /// <summary>
        /// StatusCode is always set, while the next status and next step ID are nullable and may be
        /// absent.
        /// </summary>
        public StatusCode StatusCode { get; set; }
        public StatusCode? NextStatusCode { get; set; }
        public int? NextStepID { get; set; }
        public string StatusName { get; set; }
        public int? AffectedUserID { get; set; }
        public string AffectedUserName { get; set; }
        public string AffectedUserMail { get; set; }
        public DateTime? ValidationDate { get; set; }
        /// <summary>
        /// Stored as given and not computed from ValidationDate here, so the two only agree if the
        /// source sets both.
        /// </summary>
        public int? DaysSinceValidation { get; set; }
        public short? ToleranceBeforeAccountingProcess { get; set; }
        public DateTime? ReportConsideredPaidDate { get; set; }
        public int CompanyID { get; set; }
        public string CompanyName { get; set; }
        public bool? CompanyAutoAccounting { get; set; }
        public int? ReportNumber { get; set; }
        public bool? CompanyIsExpertComptableClient { get; set; }
        public DateTime? AccountingDate { get; set; }
        public bool? IsDeleted { get; set; }
        public int AlertVatCount { get; set; }
        public int AlertDayOffCount { get; set; }
        public int AlertCloneCount { get; set; }
        public int AlertPerDiemMealCount { get; set; }
        public int? AlertVehicleStatusCount { get; set; }
        public int RebillableCount { get; set; }
        /// <summary>
        /// Company-side counterparts of the amounts above, read against CompanyDeviseID instead of
        /// DeviseID, so each set must be paired with its own ID.
        /// </summary>
        public decimal? CompanyAmountTTC { get; set; }
        public decimal? CompanyAmountReimbursed { get; set; }
        public decimal? CompanyLimitOverflow { get; set; }
        public decimal? CompanyRaisedAmount { get; set; }
        public long CompanyDeviseID { get; set; }
        public int? RefusedExpensesCount { get; set; }
        public bool? ReportTypeAllowExpenseRefusal { get; set; }
        public DateTime CreationDate { get; set; }
        public int? MileageGoogleMapsDistanceDiffCount { get; set; }
        public int? CheckStepID { get; set; }
        public int? ApprovalStepID { get; set; }
        public bool? ApproveBeforeCheck { get; set; }
        public int? AdvanceManualsCount { get; set; }
        /// <summary>
        /// The advance request keeps the requested amount, devise and comment next to an updated
        /// amount, date, comment and updater ID, so both versions are available.
        /// </summary>
        public decimal? AdvanceRequestAmount { get; set; }
        public bool? AdvancePaymentRequestActivated { get; set; }
        public long? AdvanceRequestDeviseID { get; set; }
        public string AdvanceRequestCurrency { get; set; }
        public string AdvanceRequestComment { get; set; }
        public decimal? AdvanceRequestUpdatedAmount { get; set; }
        public DateTime? AdvanceRequestUpdatedDate { get; set; }
        public string AdvanceRequestUpdatedComment { get; set; }
        public int? AdvanceRequestUpdatedByID { get; set; }
        public bool? ReportTypeAllowDelete { get; set; }
        public bool? ReportTypeAllowExpenseCreation { get; set; }
        public bool? ReportTypeAllowExpenseDelete { get; set; }
        /// <summary>
        /// A string, unlike the bool ReportTypeAllow flags around it.
        /// </summary>
        public string ReportTypeAllowExpenseModification { get; set; }
        public string ReportTypeExpenseRefusalDefaultNameFormat { get; set; }
        public bool? ReportTypeExpenseRefusalAddToExistingReport { get; set; }
        public StatusCode? ReportTypeCanRecallUntilStatus { get; set; }
        public bool? ReportTypeSubmissionPeriodActivated { get; set; }
        public bool? ReportTypeSubmissionPeriodIdenticalEachMonth { get; set; }
        public int? ReportTypeCanSubmitReportMaxLimit { get; set; }
        public string ReportTypeCanSubmitReportMaxLimitPeriod { get; set; }
        public string ReportMasterType { get; set; }
        public DateTime? MissionOrderConsideredExpiredDate { get; set; }
        public int? ValidationStepRemaining { get; set; }
        public string UserAvatarID { get; set; }
        public InternalMailConversationsSummaryModel ConversationsSummary { get; set; }
        public string ReportTypeSubmissionDisallowCondition { get; set; }
        public decimal? ReimbursableBeforeBudget { get; set; }
        public int ExpensesOutOfBudgetCount { get; set; }
        public int ExpensesOverflowBudgetCount { get; set; }


        /// <summary>
        /// Only "SupplierInvoices" gives false; "Reports", "MissionOrders", any other string and
        /// null all reach true, since a null string falls to default in a C# switch.
        /// </summary>
        public bool CanExemptApproval()
        {
            switch (ReportMasterType)
            {
                case "Reports":
                case "MissionOrders":
                    return true;
                case "SupplierInvoices":
                    return false;
                default:
                    return true;

            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison; for null or an unknown value all three Is properties
        /// are false while CanExemptApproval is true.
        /// </summary>
        public bool IsSupplierInvoices
        {
            get
            {
                return this.ReportMasterType == "SupplierInvoices";
            }
        }

        public bool IsReports
        {
            get
            {
                return this.ReportMasterType == "Reports";
            }
        }

        public bool IsMissionOrders
        {
            get
            {
                return this.ReportMasterType == "MissionOrders";
            }
        }
    }
}
