/*
 * Links a user to a wingman user for a date range, with sync setup and extra display fields. The
 * SyncEntityField properties form the synced record keyed by ID, with UserID and WingmanID both
 * referencing UserModel; the names, avatars, emails, company names, account IDs and mail flags
 * below carry no sync attribute.
 */
using obsario.Attributes;
using System;
using System.Linq;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition("WingmanID = {UserID} and exists (select * from Entities where AccountID = {AccountID} and [Entities].ID = UserID)")]
    public class WingmanModel : obsarioModel
    {
        [SyncEntityField]
        public Boolean? ForwardMailNotifications  { get; set; }
        [SyncEntityField]
        public DateTime From  { get; set; }
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID  { get; set; }
        /// <summary>
        /// To is nullable, so a link may have no end date, while From is always present.
        /// </summary>
        [SyncEntityField]
        public DateTime? To  { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int UserID  { get; set; }
        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int WingmanID  { get; set; }
        public string WingmanName { get; set; }
        public string WingmanNameReverse { get; set; }
        public string PadawanName { get; set; }
        public string PadawanNameReverse { get; set; }
        public string WingmanAvatar { get; set; }
        public string PadawanAvatar { get; set; }
        public string WingmanEmail { get; set; }
        public string PadawanEmail { get; set; }
        public bool WingmanEmailWhenNeedToApproveNDF { get; set; }
        public bool WingmanEmailWhenNeedToVerifyNDF { get; set; }
        public bool? WingmanEmailWhenNeedToAccountNDF { get; set; }
        public string WingmanCompanyName { get; set; }
        public string PadawanCompanyName { get; set; }
        public int WingmanAccountID { get; set; }
        public int PadawanAccountID { get; set; }
    }
}
