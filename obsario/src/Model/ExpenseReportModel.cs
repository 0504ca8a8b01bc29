/*
 * Represents an expense report as synchronized to a user, plus status, recall and rejection data
 * derived from its validation steps. GetActualStatus, GetNextStatus and the recall and reject
 * getters each scan ExpenseReportValidationSteps. That list is not a sync field, and while it is
 * null they return Draft or null. The unsynced properties at the end carry report-type
 * permissions, advance amounts and requests, and auto-created expenses next to the synced row.
 */
using obsario.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Model
{
    /// <summary>
    /// Syncs only reports whose AffectedUserID matches the {UserID} placeholder and that have no
    /// Deleted value. The report's type must also have a MasterType of 'Reports' or
    /// 'MissionOrders'.
    /// </summary>
    [SyncEntity, SyncInitialCondition("AffectedUserID = {UserID} and Deleted is null and exists(select * from [ExpenseReportTypes] where MasterType IN ('Reports', 'MissionOrders') and [ExpenseReportTypes].ID = ExpenseReportTypeID)")]
    public class ExpenseReportModel : obsarioModel
    {
        [SyncEntityField, SyncEntityReference(typeof(UserModel))]
        public int AffectedUserID { get; set; }

        [SyncEntityField]
        public bool? ApproveBeforeCheck { get; set; }

        [SyncEntityField, SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }

        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        [SyncEntityField]
        public int CreationUserID { get; set; }

        [SyncEntityField]
        public DateTime? Deleted { get; set; }

        [SyncEntityField, SyncEntityReference(typeof(ExpenseReportAccountingModel))]
        public int? ExpenseReportAccountingID { get; set; }

        [SyncEntityField, SyncEntityReference(typeof(ExpenseReportTypeModel))]
        public int ExpenseReportTypeID { get; set; }

        [SyncEntityField, SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public bool? IsSyncError { get; set; }

        [SyncEntityField]
        public DateTime? LastModificationDate { get; set; }

        [SyncEntityField]
        public string Name { get; set; }

        [SyncEntityField]
        public int? ReportNumber { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        [SyncEntityField, SyncEntityReference(typeof(WorkflowModel))]
        public int? WorkflowID { get; set; }

        /// <summary>
        /// List order matters: the status methods use the first matching step, and the recall and
        /// reject getters use the last.
        /// </summary>
        public List<ExpenseReportValidationStepModel> ExpenseReportValidationSteps { get; set; }

        /// <summary>
        /// Returns the status code of the first step flagged IsActualStatus. A null list, an empty
        /// list or a list with no flagged step makes the report count as Draft.
        /// </summary>
        public StatusCode GetActualStatus()
        {
            if (this.ExpenseReportValidationSteps != null)
            {
                foreach (ExpenseReportValidationStepModel step in this.ExpenseReportValidationSteps)
                {
                    if (step.IsActualStatus)
                    {
                        return step.Status.Code;
                    }
                }
            }

            return StatusCode.Draft;
        }

        /// <summary>
        /// Unlike GetActualStatus, this has no fallback. It yields null when the list is null, when
        /// no step has IsNextStatus true (a null flag counts as false), or when the matching step
        /// has no Status.
        /// </summary>
        public StatusCode? GetNextStatus()
        {
            return this.ExpenseReportValidationSteps?.Find((s) => { return s.IsNextStatus.GetValueOrDefault(); })?.Status?.Code;
        }

        /// <summary>
        /// Takes the last step whose IsRecallFromUser is true, so with several recalls the latest
        /// one in list order wins. It is null when no such step exists or the list is null.
        /// </summary>
        public DateTime? RecallDate
        {
            get
            {
                if (this.ExpenseReportValidationSteps != null)
                {
                    var step = this.ExpenseReportValidationSteps.LastOrDefault((ExpenseReportValidationStepModel s) => { return s.IsRecallFromUser.GetValueOrDefault(); });
                    if (step != null)
                    {
                        return step.ValidationDate;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Uses the same search as RejectReason on IsFullyRejected, so the date and the reason come
        /// from the same step.
        /// </summary>
        public DateTime? RejectDate
        {
            get
            {
                if (this.ExpenseReportValidationSteps != null)
                {
                    var step = this.ExpenseReportValidationSteps.LastOrDefault((ExpenseReportValidationStepModel s) => { return s.IsFullyRejected.GetValueOrDefault(); });
                    if (step != null)
                    {
                        return step.ValidationDate;
                    }
                }

                return null;
            }
        }

        public string RejectReason
        {
            get
            {
                if (this.ExpenseReportValidationSteps != null)
                {
                    var step = this.ExpenseReportValidationSteps.LastOrDefault((ExpenseReportValidationStepModel s) => { return s.IsFullyRejected.GetValueOrDefault(); });
                    if (step != null)
                    {
                        return step.CommentFullyRejected;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Reads CommentFullyRejected from the last recall step, which is the same comment field
        /// RejectReason reads from rejection steps.
        /// </summary>
        public string RecallReason
        {
            get
            {
                if (this.ExpenseReportValidationSteps != null)
                {
                    var step = this.ExpenseReportValidationSteps.LastOrDefault((ExpenseReportValidationStepModel s) => { return s.IsRecallFromUser.GetValueOrDefault(); });
                    if (step != null)
                    {
                        return step.CommentFullyRejected;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// These report-type settings are copied onto the report and are not sync fields.
        /// ReportTypeAllowExpenseModification is a string while its neighbours are flags.
        /// </summary>
        public bool? ReportTypeAllowDelete { get; set; }
        public bool? ReportTypeAllowExpenseCreation { get; set; }
        public bool? ReportTypeAllowExpenseDelete { get; set; }
        public string ReportTypeAllowExpenseModification { get; set; }
        public StatusCode ReportTypeCanRecallUntilStatus { get; set; }
        public bool OverrideReportTypeRestrictionsToCreateReport { get; set; }

        /// <summary>
        /// Advance amounts and advance payment requests held beside the report, not synchronized.
        /// </summary>
        public decimal? AdvanceAmount { get; set; }
        public decimal? CompanyAdvanceAmount { get; set; }
        public AdvancePaymentRequestDisplayModel AdvancePaymentRequest { get; set; }
        public AdvancePaymentRequestUpdateDisplayModel AdvancePaymentRequestUpdate { get; set; }

        public List<ExpenseDisplayModel> AutoCreatedExpenses { get; set; }

        public string ReportMasterType { get; set; }

        /// <summary>
        /// This is a plain flag, separate from the synced ExpenseReportAccountingID reference.
        /// </summary>
        public bool IsAutoAccounted { get; set; }
    }
}
