/*
 * Maps VatFuelSpecificRules rows: an optional tax recovery rate per fuel, vehicle classification,
 * country and account.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("VatFuelSpecificRules")]
	public partial class VatFuelSpecificRule
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int VehiculeFuelID { get; set; }
		public int VehiculeClassificationID { get; set; }
		public decimal? TaxRecoverRate { get; set; }
		public int AccountID { get; set; }
		public int CountryID { get; set; }
	}
}
