/*
 * Maps ViewExportAccAlerts rows, each holding a set of alert values for one ExpenseID; no primary
 * key is declared.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("ViewExportAccAlerts")]
	public partial class ViewExportAccAlert
	{
		public bool? AlertVat { get; set; }
		public string AlertDayOff { get; set; }
		public long? AlertCloneExpenseID { get; set; }
		public bool? AlertDistance { get; set; }
		public long? AlertPerDiemMealExpenseID { get; set; }
		public string AlertVehicleStatus { get; set; }
		public bool PlafondIsRaised { get; set; }
		/// <summary>
		/// The exceeding and raise amounts are strings rather than decimals, so they are stored and
		/// read back as text, and this class does no numeric parsing.
		/// </summary>
		public string PlafondExceeding { get; set; }
		public string OccurenceExceeding { get; set; }
		public string AmountPlafondRaiseCurrencyExpense { get; set; }
		public string AdditionalAmountAwardedCurrencyExpense { get; set; }
		public string AmountPlafondRaiseCurrencyUser { get; set; }
		public string AdditionalAmountAwardedCurrencyUser { get; set; }
		public long ExpenseID { get; set; }
	}
}
