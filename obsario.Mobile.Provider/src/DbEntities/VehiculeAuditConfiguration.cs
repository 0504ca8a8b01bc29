using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("VehiculeAuditConfigurations")]
	public partial class VehiculeAuditConfiguration
	{
	}
}
