/*
 * Chooses whether balance account notifications go out once a day or after each payment.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class BalanceAccountNotificationThresholdType
    {
        public const string OneDayNotification = "OneDayNotification";
        public const string EachPaymentNotification = "EachPaymentNotification";
    }
}
