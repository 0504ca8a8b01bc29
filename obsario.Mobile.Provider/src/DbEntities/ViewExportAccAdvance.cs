/*
 * Maps ViewExportAccAdvances rows: advance figures and a description per report; no primary key is
 * declared.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("ViewExportAccAdvances")]
	public partial class ViewExportAccAdvance
	{
		public int ReportID { get; set; }
		/// <summary>
		/// ConsumedAdvanceAmount can be null, while AffectedAmountLeft and
		/// ExpenseTotalAmountSplitAdvances are non-nullable decimals.
		/// </summary>
		public decimal? ConsumedAdvanceAmount { get; set; }
		public int? AdvanceNumber { get; set; }
		public string AdvanceDescription { get; set; }
		public string ViewID { get; set; }
		public decimal AffectedAmountLeft { get; set; }
		public decimal ExpenseTotalAmountSplitAdvances { get; set; }
	}
}
