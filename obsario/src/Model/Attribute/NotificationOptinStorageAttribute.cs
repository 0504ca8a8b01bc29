using obsario.Model.Services;

namespace obsario.Model.Attribute
{
    /// <summary>
    /// Where a notification event keeps a user's opt-in for one channel.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public sealed class NotificationOptinStorageAttribute : System.Attribute
    {
        public NotificationChannel Channel { get; }
        public OptinStorage Storage { get; }

        public NotificationOptinStorageAttribute(NotificationChannel channel, OptinStorage storage)
        {
            Channel = channel;
            Storage = storage;
        }
    }
}
