/*
 * Stores one key and value pair for an account as a sync entity, selected by matching AccountID
 * against the {AccountID} placeholder. It has no identifier field of its own.
 */
namespace obsario.Model
{
    using obsario.Attributes;

    [SyncEntity]
    [SyncInitialCondition("AccountID = {AccountID}")]
    public class AccountParamModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(AccountModel))]
        public int AccountID { get; set; }

        [SyncEntityField]
        public string Key { get; set; }

        [SyncEntityField]
        public string Value { get; set; }
    }
}
