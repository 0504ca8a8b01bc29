/*
 * Links a message to a notification target, synced with its own Id and references to the message
 * and to a user.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    public class InternalMailMessageNotificationModel : obsarioModel
    {
        [SyncEntityField]
        public string GroupCode { get; set; }

        [SyncEntityField]
        [SyncEntityIdentifier()]
        public int Id { get; set; }

        [SyncEntityField]
        [SyncEntityReference(typeof(InternalMailMessageModel))]
        public int InternalMailMessageID { get; set; }

        /// <summary>
        /// Nullable, so a notification row may name no user.
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(UserModel))]
        public int? UserID { get; set; }
    }
}
