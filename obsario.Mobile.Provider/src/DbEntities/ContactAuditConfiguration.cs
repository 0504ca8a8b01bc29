/*
 * Names the ContactAuditConfigurations table but declares no properties, so it maps no columns.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ContactAuditConfigurations")]
    public class ContactAuditConfiguration
    {
    }
}
