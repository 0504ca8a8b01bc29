/*
 * Maps VehiculeClassifications rows: an ID, a UniqueID string and a translation code.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("VehiculeClassifications")]
	public partial class VehiculeClassification
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string UniqueID { get; set; }
		public string TradCode { get; set; }
	}
}
