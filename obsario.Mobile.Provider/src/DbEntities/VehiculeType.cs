/*
 * Maps VehiculeTypes rows: an ID, a UniqueID string and a TradCode.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("VehiculeTypes")]
	public partial class VehiculeType
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string UniqueID { get; set; }
		public string TradCode { get; set; }
	}
}
