/*
 * Describes one validation step of an expense report as a sync entity, where the properties marked
 * SyncEntityField are the synced columns and ID is the identifier. ExpenseReportID,
 * RealTransferUserID and StatusID are declared as references to other models. The initial
 * condition limits the first sync to steps whose report has AffectedUserID equal to the {UserID}
 * placeholder and whose report type has a MasterType of Reports or MissionOrders. The last five
 * properties carry no sync attribute and hold related objects and a workflow id next to the synced
 * columns.
 */
using obsario.Attributes;
using System;
using System.ComponentModel.DataAnnotations;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [ExpenseReports] INNER JOIN [ExpenseReportTypes] ON [ExpenseReports].ExpenseReportTypeID = [ExpenseReportTypes].ID  where [ExpenseReports].[ID] = [ExpenseReportValidationSteps].[ExpenseReportID] and AffectedUserID = {UserID} and [ExpenseReportTypes].MasterType IN ('Reports', 'MissionOrders'))")]
    public class ExpenseReportValidationStepModel : obsarioModel
    {
        [SyncEntityField]
        public string CommentFullyRejected { get; set; }
        [SyncEntityField]
        public string CommentRecallFromUser { get; set; }
        [SyncEntityField]
        public string CommentTransfer { get; set; }
        [SyncEntityField]
        public DateTime CreationDate { get; set; }
        [SyncEntityField]
        public int CreationUserID { get; set; }
        [SyncEntityField]
        public DateTime? Deleted { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseReportModel))]
        public int ExpenseReportID { get; set; }
        [SyncEntityField]
        public string HaveToBeValidatedBy { get; set; }
        /// <summary>
        /// HaveToBeValidatedUserID, RealValidationUserID and ValidationUserID are synced but,
        /// unlike RealTransferUserID, carry no SyncEntityReference.
        /// </summary>
        [SyncEntityField]
        public int? HaveToBeValidatedUserID { get; set; }
        /// <summary>
        /// SyncEntityIdentifier marks ID as the key the sync uses for this entity.
        /// </summary>
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }
        [SyncEntityField]
        public bool IsActualStatus { get; set; }
        [SyncEntityField]
        public bool? IsAutomatic { get; set; }
        [SyncEntityField]
        public bool? IsFullyRejected { get; set; }
        [SyncEntityField]
        public bool? IsNewWorkflow { get; set; }
        [SyncEntityField]
        public bool? IsNextStatus { get; set; }
        [SyncEntityField]
        public bool? IsRecallFromUser { get; set; }
        [SyncEntityField]
        public DateTime? LastModificationDate { get; set; }
        [SyncEntityField]
        public DateTime? MissionOrderConsideredExpiredDate { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int? RealTransferUserID { get; set; }
        [SyncEntityField]
        public int? RealValidationUserID { get; set; }
        [SyncEntityField]
        public int? ReminderCount { get; set; }
        [SyncEntityField]
        public DateTime? ReminderDate { get; set; }
        [SyncEntityField]
        public DateTime? ReportConsideredPaidDate { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(StatusModel))]
        public int StatusID { get; set; }
        [SyncEntityField]
        public int? TransferUserID { get; set; }
        [SyncEntityField]
        public string UniqueID { get; set; }
        [SyncEntityField]
        public DateTime? ValidationDate { get; set; }
        [SyncEntityField]
        public int? ValidationUserID { get; set; }
        /// <summary>
        /// None of the properties below has SyncEntityField, so they are not part of the synced
        /// column set.
        /// </summary>
        public StatusModel Status { get; set; }
        public UserLightModel ValidationUser { get; set;}
        public UserLightModel RealValidationUser { get; set; }
        public UserLightModel RealTransferUser { get; set; }
        public int? WorkflowID { get; set; }
    }
}
