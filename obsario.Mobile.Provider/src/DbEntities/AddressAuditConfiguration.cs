/*
 * Maps table AddressAuditConfigurations to a class that declares no columns.
 */
using obsario.Model.Enum;
using System.Xml.Serialization;
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("AddressAuditConfigurations")]

    public class AddressAuditConfiguration
    {
    }
}
