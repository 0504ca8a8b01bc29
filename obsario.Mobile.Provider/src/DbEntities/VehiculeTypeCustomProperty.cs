using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("VehiculeTypeCustomProperties")]
	public partial class VehiculeTypeCustomProperty
	{
	}
}
