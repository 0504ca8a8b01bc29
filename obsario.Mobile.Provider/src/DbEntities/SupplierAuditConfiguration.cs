/*
 * Names the SupplierAuditConfigurations table for sqlite-net but declares no properties to map.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("SupplierAuditConfigurations")]
public class SupplierAuditConfiguration
{
}
