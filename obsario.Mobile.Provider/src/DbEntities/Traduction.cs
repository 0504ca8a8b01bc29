/*
 * Maps Traductions rows, each holding a Value per code, language and account; no column is marked
 * as the primary key.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("Traductions")]
	public partial class Traduction
	{
		public string TradCode { get; set; }
		public string Value { get; set; }
		public int AccountID { get; set; }
		public string LanguageCode { get; set; }
		public int? CompanyID { get; set; }
		public string InitialTradCode { get; set; }
	}
}
