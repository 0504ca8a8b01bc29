namespace Galratix.Auth.Public.Requests
{
    /// <summary>
    /// Query of IGalratixAuthProvider.GetNotificationsAsync; no caller sets its members.
    /// </summary>
    public class NotificationQueryOptions
    {
    }
}
