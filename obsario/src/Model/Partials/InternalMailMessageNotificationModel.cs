/*
 * Wraps a single UserModel for an internal mail message notification.
 */
namespace obsario.Model.Partials
{
    public class InternalMailMessageNotificationModel
    {
        public UserModel User { get; set; }
    }
}
