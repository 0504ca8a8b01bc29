using Android.Content;
using obsario.Mobile.Core.Helpers.Linking;

namespace obsario.Mobile.Droid.Helpers
{
    /// <summary>
    /// The link a push notification opens the app with: its type and data are the extras the
    /// notification's intent carries ("NotificationType", "Data").
    /// </summary>
    public class PushNotificationLink : IAppLink
    {
        public PushNotificationLink(string type, string data)
        {
            Type = type;
            Data = data;
        }

        public string Type { get; }

        public string Data { get; }

        public static PushNotificationLink From(Intent intent)
        {
            return new PushNotificationLink(intent.GetStringExtra("NotificationType"), intent.GetStringExtra("Data"));
        }
    }
}
