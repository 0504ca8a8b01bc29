/*
 * One detail permission of a role, linked by RoleID. RoleModel.hasDetail matches Permission
 * against a requested detail, within the group named by PermissionGroup.
 */
using System.Linq;

namespace obsario.Model
{
    [obsario.Attributes.SyncEntity]
    [obsario.Attributes.SyncInitialCondition("exists (select * from [Roles] WHERE [Roles].[ID] = [RoleID] AND [Roles].[AccountID] = {AccountID})")]
    [obsario.Attributes.DeepComparable]
    [obsario.Attributes.SkipComparison("ID")]
    public class RolePermissionModel : obsarioModel
    {
        [obsario.Attributes.SyncEntityField] [obsario.Attributes.SyncEntityIdentifier]
        public int ID { get; set; } = default(int);
        [obsario.Attributes.SyncEntityField]
        public string Permission { get; set; } = default(string);
        /// <summary>
        /// Holds the name of the role flag this entry refines. A null value is matched only for
        /// "CanDefineSettings".
        /// </summary>
        [obsario.Attributes.SyncEntityField]
        public string PermissionGroup { get; set; } = default(string);
        [obsario.Attributes.SyncEntityField]
        [obsario.Attributes.SyncEntityReference(typeof(RoleModel))]
        public int RoleID { get; set; } = default(int);
    }
}
