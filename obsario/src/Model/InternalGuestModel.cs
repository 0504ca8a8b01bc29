/*
 * Describes a synced internal guest of an account and company, with names, mail, information and a
 * deletion date. Only rows whose AccountID equals {AccountID} are synced initially.
 */
using obsario.Attributes;
using System;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("AccountID = {AccountID}")]
    public class InternalGuestModel : obsarioModel
    {
        [SyncEntityField]
        [SyncEntityReference(typeof(AccountModel))]
        public int AccountID { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(CompanyModel))]
        public int CompanyID { get; set; }
        [SyncEntityField]
        public DateTime? Deleted { get; set; }
        [SyncEntityField]
        public string Firstname { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }
        [SyncEntityField]
        public string Information { get; set; }
        [SyncEntityField]
        public string Lastname { get; set; }
        [SyncEntityField]
        public string Mail { get; set; }
        [SyncEntityField]
        public string UniqueID { get; set; }
        /// <summary>
        /// Auto has no SyncEntityField, so it is not among the synced columns.
        /// </summary>
        public bool Auto { get; set; }
        /// <summary>
        /// User_ID is synced but declares no reference to UserModel.
        /// </summary>
        [SyncEntityField]
        public int? User_ID { get; set; }
    }
}
