/*
 * Records that an entity is granted a vehicle, with a last-modification date. Both class-level
 * predicates match a row when its EntityID is the user itself, or when a UserMemberships row for
 * that user has Parents_ID equal to EntityID.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    [SyncEntity]
    [SyncInitialCondition("EntityID = {UserID} or exists (select * from [UserMemberships] where [UserID] = {UserID} and Parents_ID = [VehiculeGrantings].[EntityID])")]
    [SyncResultCondition("(EntityID = {UserID} or exists (select * from [UserMemberships] where [UserID] = {UserID} and Parents_ID = [VehiculeGrantings].[EntityID]))")]
    public class VehiculeGrantingModel : obsarioModel
    {
        #region properties

        [SyncEntityField]
        public int EntityID { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField]
        public DateTime LastModificationDate { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(VehiculeModel))]
        public int VehiculeID { get; set; }

        #endregion
    }
}
