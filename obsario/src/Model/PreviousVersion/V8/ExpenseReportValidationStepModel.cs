/*
 * Describes one validation step of an expense report for sync. It links the step to its report, a
 * status, and the users who must validate it, validated it or received it by transfer.
 * ExpenseReportModel reads IsActualStatus and Status to find the report's current status, and
 * reads the recall and full-rejection flags, their comments and ValidationDate to report recall
 * and rejection details. Status, ValidationUser and RealValidationUser are navigation objects
 * without sync attributes that sit beside their ID columns.
 */
using System;
using obsario.Attributes;
using obsario.Extensions;

using obsario.Model.Enum;
using obsario.Model;

namespace obsario.Model.PreviousVersion.V8
{
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [ExpenseReports] where [ID] = [ExpenseReportValidationSteps].[ExpenseReportID] and AffectedUserID = {UserID})")]
    public class ExpenseReportValidationStepModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }
        [SyncEntityField]
        public string UniqueID { get; set; }
        [SyncEntityField]
        public DateTime CreationDate { get; set; }
        [SyncEntityField]
        public int CreationUserID { get; set; }
        [SyncEntityField]
        public DateTime? LastModificationDate { get; set; }
        [SyncEntityField]
        public string HaveToBeValidatedBy { get; set; }
        [SyncEntityField]
        public DateTime? ValidationDate { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int? ValidationUserID { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(StatusModel))]
        public int StatusID { get; set; }
        /// <summary>
        /// ExpenseReportModel.GetActualStatus takes the first step with this flag set, so if
        /// several steps have it, only the earliest one in list order counts.
        /// </summary>
        [SyncEntityField]
        public bool IsActualStatus { get; set; }
        [SyncEntityField]
        public bool? IsNextStatus { get; set; }
        [SyncEntityField]
        public bool? IsRecallFromUser { get; set; }
        [SyncEntityField]
        public string CommentRecallFromUser { get; set; }
        [SyncEntityField]
        public bool? IsFullyRejected { get; set; }
        [SyncEntityField]
        public string CommentFullyRejected { get; set; }
		[SyncEntityField]
		public bool? IsNewWorkflow { get; set; }
        [SyncEntityField]
        public DateTime? Deleted { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(ExpenseReportModel))]
		public int ExpenseReportID { get; set; }
		[SyncEntityField]
		public int? HaveToBeValidatedUserID { get; set; }
		[SyncEntityField]
		public string CommentTransfer { get; set; }
		[SyncEntityField]
		public DateTime? ReportConsideredPaidDate { get; set; }
		[SyncEntityField]
		public DateTime? ReminderDate { get; set; }
		[SyncEntityField]
		public int? ReminderCount { get; set; }
		[SyncEntityField]
		public DateTime? MissionOrderConsideredExpiredDate { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(UserModel))]
		public int? RealTransferUserID { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(UserModel))]
		public int? RealValidationUserID { get; set; }

		#region	StatusModelExtendedProperty
		/// <summary>
		/// Must be set on the actual step, because GetActualStatus reads Status.Code without a null
		/// check.
		/// </summary>
		public StatusModel Status { get; set; }
		#endregion
		#region	ValidationUserModelExtendedProperty
		public UserModel ValidationUser { get; set; }
		#endregion
		#region	RealValidationUserModelExtendedProperty
		public UserModel RealValidationUser { get; set; }
		#endregion
	}
}
