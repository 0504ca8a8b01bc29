/*
 * Row shape for the ExpenseReportValidationSteps table, one status step matched to an
 * ExpenseReport by ExpenseReportID. StatusID and IsActualStatus always hold values, while who
 * validated or transferred the step, and when, are nullable and stay NULL until set.
 */
using System;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpenseReportValidationSteps")]
    public class ExpenseReportValidationStep
    {
        [PrimaryKey]
        public int ID { get; set; }
        public string UniqueID { get; set; }
        public DateTime CreationDate { get; set; }
        public int CreationUserID { get; set; }
        public DateTime? LastModificationDate { get; set; }
        /// <summary>
        /// Text, separate from the int? HaveToBeValidatedUserID below; either can be set or left
        /// empty without the other.
        /// </summary>
        public string HaveToBeValidatedBy { get; set; }
        public DateTime? ValidationDate { get; set; }
        public int? ValidationUserID { get; set; }
        public int StatusID { get; set; }
        /// <summary>
        /// Plain bool, unlike IsNextStatus and the other bool? flags, so it is always stored as
        /// true or false, never NULL.
        /// </summary>
        public bool IsActualStatus { get; set; }
        public bool? IsNextStatus { get; set; }
        public bool? IsRecallFromUser { get; set; }
        public string CommentRecallFromUser { get; set; }
        public bool? IsFullyRejected { get; set; }
        public string CommentFullyRejected { get; set; }
        public bool? IsNewWorkflow { get; set; }
        public DateTime? Deleted { get; set; }
        public int ExpenseReportID { get; set; }
        public int? HaveToBeValidatedUserID { get; set; }
        public string CommentTransfer { get; set; }
        public DateTime? ReportConsideredPaidDate { get; set; }
        public DateTime? ReminderDate { get; set; }
        /// <summary>
        /// Nullable count, so NULL and zero are distinct stored values.
        /// </summary>
        public int? ReminderCount { get; set; }
        public DateTime? MissionOrderConsideredExpiredDate { get; set; }
        public int? RealValidationUserID { get; set; }
        public int? TransferUserID { get; set; }
        public bool? IsAutomatic { get; set; }
        public int? RealTransferUserID { get; set; }
    }
}
