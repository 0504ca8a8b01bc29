/*
 * Maps a join row linking a parent entity to a child entity, both ids pointing at EntityModel. The
 * initial and result sync conditions are identical: a row qualifies only when its child entity
 * belongs to the {AccountID} account and either has no matching Entities_User row or passes the
 * {UserID} check. The class is skipped by TypeScript generation.
 */
using obsario;
using obsario.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace obsario.Model
{
    /// <summary>
    /// Database Mapping EntityEntity
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition(@"
    exists
    (
	    select Entities.ID
	    from Entities
	    left outer join Entities_User u on Entities.ID = u.ID
	    where Entities.ID = EntityEntity.Childs_ID and AccountID = {AccountID}
	    and (u.ID is null or u.ID = {UserID})
    )")]
    [SyncResultCondition(@"
    exists
    (
	    select Entities.ID
	    from Entities
	    left outer join Entities_User u on Entities.ID = u.ID
	    where Entities.ID = EntityEntity.Childs_ID and AccountID = {AccountID}
	    and (u.ID is null or u.ID = {UserID})
    )")]
    [SkipTypeScriptGeneration]
    public class EntityEntityModel
    {

        /// <summary>
        /// Generated Properties
        /// </summary>
        [SyncEntityField()]
        [SyncEntityReference(typeof(EntityModel))]
        public int Parents_ID
        {
            // The sync conditions never test this id, so visibility rests on the child alone.
            get;
            set;
        }
        /// <summary>
        /// Generated Properties
        /// </summary>
        [SyncEntityField()]
        [SyncEntityReference(typeof(EntityModel))]
        public int Childs_ID
        {
            // Every sync condition joins on this id through EntityEntity.Childs_ID.
            get;
            set;
        }




    }
}
