/*
 * Represents one message in an internal mail conversation, synced under the same visibility rule
 * as its conversation, with sender details and notifications held beside the synced columns.
 */
using obsario.Enumerations;
using System;
using System.Collections.Generic;

using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition(@"exists (select * from InternalMailConversations where (exists (select * from Expenses where [Expenses].AffectedUserID = {UserID} and [InternalMailConversations].ExpenseID = [Expenses].ID) or exists (select * from InternalMailMessages where [InternalMailConversations].ID = InternalMailConversationID and [InternalMailMessages].CreationUserID = {UserID})) and [InternalMailConversations].ID = [InternalMailMessages].InternalMailConversationID)")]
    public class InternalMailMessageModel : obsarioModel
    {
        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        [SyncEntityField]
        public int CreationUserID { get; set; }

        [SyncEntityField]
        public DateTime? Deleted { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier()]
        public int ID { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(InternalMailConversationModel))]
        public int InternalMailConversationID { get; set; }

        [SyncEntityField]
        public string Message { get; set; }

        [SyncEntityField]
        public DateTime? NotificationExpenseOwnerAnswerDate { get; set; }

        [SyncEntityField]
        public DateTime? NotificationToExpenseOwnerDate { get; set; }
        
        [SyncEntityField]
        public bool? Pinned { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int? RealUserID { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }
        
        /// <summary>
        /// From here on, properties carry no SyncEntityField attribute and are not among the synced
        /// fields.
        /// </summary>
        public int ExpenseID { get; set; }

        public int CurrentReportStepID { get; set; }

        public InternalMailUserModel Sender { get; set; }

        public InternalMailUserModel RealSender { get; set; }

        public List<InternalMailMessageNotificationModel> Notifications { get; set; }
    }
}
