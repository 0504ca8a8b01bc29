/*
 * Describes an expense report for sync and derives its current status and its recall and rejection
 * details from the validation steps attached to it. Columns marked SyncEntityField are synced, and
 * the remaining properties carry no sync attribute. Each derived member reads
 * ExpenseReportValidationSteps, so the steps must be assigned before these members give meaningful
 * results. Recall members choose the last recalled step and rejection members choose the last
 * fully rejected step, so the order of the list decides which step wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Attributes;
using obsario.Extensions;

using obsario.Model.Enum;
using obsario.Model;

namespace obsario.Model.PreviousVersion.V8
{
    [SyncEntity]
    [SyncInitialCondition("AffectedUserID = {UserID} and Deleted is null")]
    public class ExpenseReportModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }
        [SyncEntityField]
		public DateTime CreationDate { get; set; }
        [SyncEntityField]
        public DateTime? LastModificationDate { get; set; }
        [SyncEntityField]
		public DateTime? Deleted { get; set; }
        [SyncEntityField]
        public int? ReportNumber { get; set; }
        [SyncEntityField]
        public string UniqueID { get; set; }
        [SyncEntityField]
        public int CreationUserID { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int AffectedUserID { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseReportTypeModel))]
        public int ExpenseReportTypeID { get; set; }
        [SyncEntityField]
        public string Name { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(ExpenseReportAccountingModel))]
		public int? ExpenseReportAccountingID { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(CompanyModel))]
		public int CompanyID { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(WorkflowModel))]
		public int? WorkflowID { get; set; }

		[SyncEntityField]
		public bool? ApproveBeforeCheck { get; set; }

		/// <summary>
		/// When this is null, GetActualStatus returns InCreation and the recall and reject members
		/// return null.
		/// </summary>
		public List<ExpenseReportValidationStepModel> ExpenseReportValidationSteps { get; set; }

		#region ReportGetActualStatusMethod
		/// <summary>
		/// Returns the status code of the first step flagged IsActualStatus, scanning in list
		/// order. For example, with steps [A not actual, B actual, C actual], the result is B's
		/// code. Status must be set on that step, because Status.Code is read without a null check.
		/// </summary>
		public StatusCode GetActualStatus()
		{
			if (this.ExpenseReportValidationSteps != null)
			{
				foreach (ExpenseReportValidationStepModel expenseReportValidationStep in this.ExpenseReportValidationSteps)
				{
					if (expenseReportValidationStep.IsActualStatus)
						return expenseReportValidationStep.Status.Code;
				}
			}

			// This line is reached when there are no steps or when no step is flagged actual.
			return StatusCode.InCreation;
		}
		#endregion

		#region DateRecallExtendedProperty
		/// <summary>
		/// Gives the ValidationDate of the chosen recall step, and that date can itself be null
		/// even when such a step exists.
		/// </summary>
		public DateTime? RecallDate
		{
			get
			{
				if (this.ExpenseReportValidationSteps != null)
				{
					// IsRecallFromUser is bool?, so == true excludes both false and null, and
					// LastOrDefault takes the latest match in list order.
					ExpenseReportValidationStepModel expenseReportValidationStep = this.ExpenseReportValidationSteps.LastOrDefault(s => s.IsRecallFromUser == true);
					if (expenseReportValidationStep != null)
						return expenseReportValidationStep.ValidationDate;
				}
				return null;
			}
		}
		#endregion
		#region DateRejetExtendedProperty
		/// <summary>
		/// Uses the same step selection as RejectReason, so the date and the reason always come
		/// from the same fully rejected step.
		/// </summary>
		public DateTime? RejectDate
		{
			get
			{
				if (this.ExpenseReportValidationSteps != null)
				{
					ExpenseReportValidationStepModel expenseReportValidationStep = this.ExpenseReportValidationSteps.LastOrDefault(s => s.IsFullyRejected == true);
					if (expenseReportValidationStep != null)
						return expenseReportValidationStep.ValidationDate;
				}
				return null;
			}
		}
		#endregion

		#region MotifRejetExtendedProperty
		public string RejectReason
		{
			get
			{
				if (this.ExpenseReportValidationSteps != null)
				{
					ExpenseReportValidationStepModel expenseReportValidationStep = this.ExpenseReportValidationSteps.LastOrDefault(s => s.IsFullyRejected == true);
					if (expenseReportValidationStep != null)
						return expenseReportValidationStep.CommentFullyRejected;
				}
				return null;
			}
		}
		#endregion

		#region MotifRecallExtendedProperty
		/// <summary>
		/// Uses the same step selection as RecallDate, so the comment and the date describe the
		/// same recall.
		/// </summary>
		public string RecallReason
		{
			get
			{
				if (this.ExpenseReportValidationSteps != null)
				{
					ExpenseReportValidationStepModel expenseReportValidationStep = this.ExpenseReportValidationSteps.LastOrDefault(s => s.IsRecallFromUser == true);
					if (expenseReportValidationStep != null)
						return expenseReportValidationStep.CommentRecallFromUser;
				}
				return null;
			}
		}
		#endregion
		#region ExpenseReportTypePropertiesExtendedProperties
		/// <summary>
		/// These are report type settings held on the report without sync attributes.
		/// ReportTypeAllowExpenseModification is a string, unlike the bool? properties next to it.
		/// </summary>
		public bool? ReportTypeAllowDelete { get; set; }
		public bool? ReportTypeAllowExpenseCreation { get; set; }
		public bool? ReportTypeAllowExpenseDelete { get; set; }
		public string ReportTypeAllowExpenseModification { get; set; }
		/// <summary>
		/// StatusCode is a non-nullable enum, so this property holds the enum's zero value when it
		/// is never set.
		/// </summary>
		public StatusCode ReportTypeCanRecallUntilStatus { get; set; }
		#endregion

		#region AdvancePaymentApprovedAmountExtendedProperty
		public decimal? AdvanceAmount { get; set; }
		#endregion

		#region CompanyAdvancePaymentApprovedAmountExtendedProperty
		public decimal? CompanyAdvanceAmount { get; set; }
		#endregion

		#region AdvancePaymentExtendedProperty
		public AdvancePaymentRequestDisplayModel AdvancePaymentRequest { get; set; }
		#endregion

		#region AdvancePaymentRequestUpdateExtendedProperty
		public AdvancePaymentRequestUpdateDisplayModel AdvancePaymentRequestUpdate { get; set; }
		#endregion

		#region AutoCreatedExpensesExtendedProperty
		public List<ExpenseDisplayModel> AutoCreatedExpenses { get; set; }
		#endregion

		#region ReportMasterType
		public string ReportMasterType { get; set; }
		#endregion
	}
}
