/*
 * Describes, for sync, a link row between two entities, and both columns reference EntityModel.
 */
using obsario.Attributes;
using obsario.Extensions;

using obsario.Model.Enum;
using obsario.Model;

namespace obsario.Model.PreviousVersion.V8
{
    [SkipTypeScriptGeneration]
    [SyncEntity]
    [SyncInitialCondition("exists (select * from Entities where Entities.ID = EntityEntity.Parents_ID and AccountID = {AccountID})")]
    public class EntityEntityModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(EntityModel))]
        public int Parents_ID { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(EntityModel))]
        public int Childs_ID { get; set; }
    }
}
