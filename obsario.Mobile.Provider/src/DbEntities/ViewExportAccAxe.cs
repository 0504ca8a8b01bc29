/*
 * Maps ViewExportAccAxes rows, each an axe value and Percentage for an ExpenseID with a RankOrder;
 * no primary key is declared.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("ViewExportAccAxes")]
	public partial class ViewExportAccAxe
	{
		/// <summary>
		/// ReportID and DetailReportID are both nullable, so a row may carry either, both or
		/// neither.
		/// </summary>
		public int? ReportID { get; set; }
		public int? DetailReportID { get; set; }
		public long ExpenseID { get; set; }
		public int AxeID { get; set; }
		public decimal? Percentage { get; set; }
		public string AxeSpecificCase { get; set; }
		public string AxeCode { get; set; }
		public string AxeLibelleTradCode { get; set; }
		public string AxeValeur { get; set; }
		public short RankOrder { get; set; }
		public string Value { get; set; }
	}
}
