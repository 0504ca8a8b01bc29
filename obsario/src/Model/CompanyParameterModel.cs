/*
 * Stores one string key and value per company, synced under a SQL predicate comparing CompanyID
 * with the {CompanyID} placeholder; no property is marked as the identifier.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("CompanyID = {CompanyID}")]
    public class CompanyParameterModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }

        [SyncEntityField]
        public string Key { get; set; }

        [SyncEntityField]
        public string Value { get; set; }
    }
}
