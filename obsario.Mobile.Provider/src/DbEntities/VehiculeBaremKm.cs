/*
 * Maps VehiculeBaremKms rows: a named scale per country, optionally per account, with a nullable
 * PerTrip flag.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("VehiculeBaremKms")]
	public partial class VehiculeBaremKm
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int CountryID { get; set; }
		public string Name { get; set; }
		public string UniqueID { get; set; }
		public int? AccountID { get; set; }
		public bool? PerTrip { get; set; }
	}
}
