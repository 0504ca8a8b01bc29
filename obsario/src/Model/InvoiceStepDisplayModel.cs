/*
 * Describes one invoice workflow step for display: whom it is assigned to, who validated it and
 * when, its status and its type.
 */
using System;

namespace obsario.Model {
	[obsario.Attributes.SkipTypeScriptResourceGeneration]
	public class InvoiceStepDisplayModel {
		public int ExpenseReportID { get; set; }
		public int? UserID { get; set; }
		public int StepID { get; set; }
		public string AvatarID { get; set; }
		public string Name { get; set; }
		public string Initial { get; set; }
		public bool IsActualStatus { get; set; }
		public bool? IsNextStatus { get; set; }
		public DateTime CreationDate { get; set; }
		public DateTime? ValidationDate { get; set; }
		/// <summary>
		/// The validating user and the real validating user are kept as separate ID and name pairs,
		/// all optional.
		/// </summary>
		public int? ValidationUserID { get; set; }
		public string ValidationUserName { get; set; }
		public int? RealValidationUserID { get; set; }
		public string RealValidationUserName { get; set; }
		public StatusCode Status { get; set; }
		/// <summary>
		/// DisputeStep nests another step of the same type, so steps can chain; nothing here limits
		/// the depth.
		/// </summary>
		public InvoiceStepDisplayModel DisputeStep { get; set; }
		public int ID { get; set; }
		public string CommentFullyRejected { get; set; }

		public string StepType { get; set; }
	}
}
