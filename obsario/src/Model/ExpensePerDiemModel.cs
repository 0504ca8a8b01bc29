/*
 * Holds one per diem as a synchronisable entity. Its initial condition selects rows of the current
 * account and affected user whose Deleted column is null, and its steps are registered as a
 * dependant entity.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("AccountID = {AccountID} and AffectedUserID = {UserID} and Deleted is null")]
    [RegisterDependantEntity(typeof(ExpensePerDiemStepModel))]
    public class ExpensePerDiemModel : obsarioModel
    {
        [SyncEntityField][SyncEntityReference(typeof(AccountModel))] public int AccountID { get; set; }
        [SyncEntityField][SyncEntityReference(typeof(UserModel))] public int AffectedUserID { get; set; }
        [SyncEntityField] public System.DateTime CreationDate { get; set; }
        [SyncEntityField] public int CreationUserID { get; set; }
        [SyncEntityField] public System.DateTime? Deleted { get; set; }
        [SyncEntityField][SyncEntityReference(typeof(PerDiemPlaceModel))] public int? HostPlaceID { get; set; }
        [SyncEntityField] public string HostPlaceInputName { get; set; }
        [SyncEntityField][SyncEntityIdentifier] public int ID { get; set; }
        [SyncEntityField] public string Label { get; set; }
        [SyncEntityField] public string PerDiemType { get; set; }
        [SyncEntityField] public string UniqueID { get; set; }

        /// <summary>
        /// The steps list carries no [SyncEntityField] marker. The per-diem expense model's initial
        /// condition reaches per diems through these steps.
        /// </summary>
        public List<ExpensePerDiemStepModel> ExpensePerDiemSteps { get; set; }
    }
}
