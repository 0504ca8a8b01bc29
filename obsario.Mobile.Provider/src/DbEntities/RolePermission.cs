/*
 * Maps permission strings, grouped by PermissionGroup and linked to a role by RoleID, to the
 * RolePermissions table.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities;


[Table("RolePermissions")]
public class RolePermission
{
    [PrimaryKey]
    public int ID { get; set; }


    public string Permission { get; set; }


    public int RoleID { get; set; }


    public string PermissionGroup { get; set; }
}
