/*
 * Card states covering creation, ordering and activation, followed by expiry, closure or
 * suspension.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class CardStatus
    {
        public const string Created = "Created";
        public const string Ordered = "Ordered";
        public const string Activated = "Activated";
        public const string Expired = "Expired";
        public const string Closed = "Closed";
        public const string Suspended = "Suspended";
    }
}
