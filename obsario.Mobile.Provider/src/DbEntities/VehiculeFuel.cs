/*
 * Maps VehiculeFuels rows: an ID, a UniqueID string and a TradCode.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("VehiculeFuels")]
	public partial class VehiculeFuel
	{
		[PrimaryKey]
		public int ID { get; set; }
		public string UniqueID { get; set; }
		public string TradCode { get; set; }
	}
}
