namespace obsario.Model.Models.PushNotifications
{
    /// <summary>
    /// Marks the data carried by a push notification.
    /// </summary>
    public interface IPushNotificationPayloadData
    {
    }
}
