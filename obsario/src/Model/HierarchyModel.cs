/*
 * Describes a synced hierarchy level of a company, with Level, Name and UniqueID, synced only for
 * rows whose CompanyID equals the {CompanyID} placeholder.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("CompanyID = {CompanyID}")]
    public class HierarchyModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }
        [SyncEntityField]
        public short Level { get; set; }
        [SyncEntityField]
        public string Name { get; set; }
        [SyncEntityField]
        public string UniqueID { get; set; }
    }
}
