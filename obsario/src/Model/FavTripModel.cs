/*
 * Describes a synced favourite trip of a user: departure, arrival, distance, name, an optional
 * source code and a referenced document. The initial condition syncs only rows whose UserID equals
 * the {UserID} placeholder.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("UserID = {UserID}")]
    public class FavTripModel : obsarioModel
    {
        [SyncEntityField]
        public string Arrival { get; set; }
        [SyncEntityField]
        public DateTime CreationDate { get; set; }
        [SyncEntityField]
        public DateTime? Deleted { get; set; }
        [SyncEntityField]
        public string Departure { get; set; }
        [SyncEntityField]
        public decimal Distance { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(DocumentModel))]
        public string DocumentID { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }
        [SyncEntityField]
        public DateTime? LastModificationDate { get; set; }
        [SyncEntityField]
        public string Name { get; set; }
        /// <summary>
        /// Source is a nullable byte whose values are not defined in this model.
        /// </summary>
        [SyncEntityField]
        public byte? Source { get; set; }
        [SyncEntityField]
        public string UniqueID { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int UserID { get; set; }
    }
}
