/*
 * Row shape for the ExpenseReportTypes table, one row of per-type settings keyed by ID. Most
 * settings come in groups sharing a name prefix, such as MaxExpenseAge, MaxTotAmount or
 * Submission, where an ...Activated column sits beside value and text columns. sqlite-net maps
 * each property to a column of the same name, so renaming a property leaves existing data in the
 * old column.
 */
using obsario.Model;
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpenseReportTypes")]
	public class ExpenseReportType
	{
		[PrimaryKey]
		public int ID { get; set; }
		public bool TaxActivated { get; set; }
		public string TaxName { get; set; }
		public string TradCode { get; set; }
		/// <summary>
		/// MaxExpenseAge and MaxTotAmount are nullable while their ...Activated columns are plain
		/// bool, so a row can hold true here and NULL in the value.
		/// </summary>
		public bool MaxExpenseAgeActivated { get; set; }
		public int? MaxExpenseAge { get; set; }
		public bool MaxExpenseAgeIsAlert { get; set; }
		public string MaxExpenseAgeBlocText { get; set; }
		public string MaxExpenseAgeAlertText { get; set; }
		public bool MaxTotAmountActivated { get; set; }
		public bool MaxTotAmountIsAlert { get; set; }
		public decimal? MaxTotAmount { get; set; }
		public string MaxTotAmountBlocText { get; set; }
		public string MaxTotAmountAlertText { get; set; }
		public string TaxUnRecoverableAccounting { get; set; }
		public string TaxOtherRatesAccounting { get; set; }
		public DateTime? Deleted { get; set; }
		public string UniqueID { get; set; }
		public int AccountID { get; set; }
		public bool? ManagerReminderActivated { get; set; }
		public int? ManagerReminderFirstDelay { get; set; }
		public int? ManagerReminderNextDelay { get; set; }
		public bool? AdvancePaymentRequestActivated { get; set; }
		public bool? CanCreateReport { get; set; }
		public bool? CanDeleteReport { get; set; }
		/// <summary>
		/// Stored as text, unlike the bool? CanCreateReport and CanDeleteReport; CanModifyExpense
		/// and the three AllowExpenseDeletionIn... columns below are text in the same way.
		/// </summary>
		public string CanModifyReportTitle { get; set; }
		public bool? CanCreateExpense { get; set; }
		public string CanModifyExpense { get; set; }
		public bool? CanDeleteExpense { get; set; }
        public string MasterType { get; set; }
        public string DefaultNameFormat { get; set; }
		public int? MissionOrderValidityPeriod { get; set; }
		public bool? NotifyInternalGuest { get; set; }
		/// <summary>
		/// The Submission... day columns are short?, so each holds -32768 to 32767 or NULL.
		/// </summary>
		public short? SubmissionReminderDay { get; set; }
		public short? SubmissionMaxDay { get; set; }
		public short? SubmissionOpenDurationInDay { get; set; }
		public bool? SubmissionReminderActivated { get; set; }
		public string OtherRatesTaxCode { get; set; }
		public string NoTaxTaxCode { get; set; }
		/// <summary>
		/// Nullable StatusCode enum column; NULL when no status is set.
		/// </summary>
		public StatusCode? CanRecallUntilStatus { get; set; }
		public bool? SubmissionPeriodActivated { get; set; }
		public bool? SubmissionPeriodIdenticalEachMonth { get; set; }
		public bool? RejectOldExpenseActivated { get; set; }
		public short? RejectOldExpenseAfterInDay { get; set; }
		public short? CanSubmitReportMaxLimit { get; set; }
		public string CanSubmitReportMaxLimitPeriod { get; set; }
		public string AllowExpenseDeletionInApproval { get; set; }
		public string AllowExpenseDeletionInChecking { get; set; }
		public string AllowExpenseDeletionInAccounting { get; set; }
		public string ConditionalNameFormatOperation { get; set; }
		/// <summary>
		/// byte? maps to an integer column; only values 0 to 255 or NULL can be assigned.
		/// </summary>
		public byte? ConditionalNameFormatDayDate { get; set; }
		public string ConditionalNameFormat { get; set; }
		public string SubmissionDisallowCondition { get; set; }
		public bool? AutoSubmissionActivated { get; set; }
		public bool? DisplayHeaderInformations { get; set; }
		public string HeaderInfoTitleTradCode { get; set; }
		public string HeaderInfoTradCode { get; set; }
		public string HeaderInfoDocTradCode { get; set; }
		public bool? InvoiceDueDateReminderActivated { get; set; }
		public int? InvoiceDueDateReminderFirstDelay { get; set; }
		public int? InvoiceDueDateReminderNextDelay { get; set; }
		public bool? AllowExpenseRefusal { get; set; }
		public string ExpenseRefusalDefaultNameFormat { get; set; }
		public bool? ExpenseRefusalNotifyUser { get; set; }
		public bool? ExpenseRefusalAddToExistingReport { get; set; }
	}
}
