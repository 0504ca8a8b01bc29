/*
 * Row shape for one month's submission window of an ExpenseReportTypeID; MonthNumber and the start
 * and end day columns are short values that store zero when unset.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("ExpenseReportTypesSubmissionPeriodAlloweds")]
	public class ExpenseReportTypesSubmissionPeriodAllowed
	{
		[PrimaryKey]
		public int ID { get; set; }
		public short MonthNumber { get; set; }
		public short SubmissionPeriodStartDayIncluded { get; set; }
		public short SubmissionPeriodEndDayIncluded { get; set; }
		public int ExpenseReportTypeID { get; set; }
	}
}
