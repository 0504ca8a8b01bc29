/*
 * Describes, for sync, an entity row with a code and a name, owned by an account and possibly
 * marked Deleted.
 */
using System;
using obsario.Attributes;
using obsario.Extensions;

using obsario.Model.Enum;
using obsario.Model;

namespace obsario.Model.PreviousVersion.V8
{
    [SkipTypeScriptGeneration]
    [SyncEntity]
    [SyncInitialCondition("AccountID = {AccountID}")]
    public class EntityModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }
        [SyncEntityField]
		public string UniqueID { get; set; }
        [SyncEntityField]
        public string Code { get; set; }
        [SyncEntityField]
        public string Name { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(AccountModel))]
        public int AccountID { get; set; }
        [SyncEntityField]
        public DateTime? Deleted { get; set; }
    }
}
