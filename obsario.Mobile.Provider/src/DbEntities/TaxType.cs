/*
 * Maps TaxTypes rows, each pairing a translation code and an accounting account with an activation
 * flag and an expense report type.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("TaxTypes")]
	public partial class TaxType
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string TradCode { get; set; }
		public string AccountingAccount { get; set; }
		public bool Activated { get; set; }
		public int ExpenseReportTypeID { get; set; }
		public string UniqueID { get; set; }
	}
}
