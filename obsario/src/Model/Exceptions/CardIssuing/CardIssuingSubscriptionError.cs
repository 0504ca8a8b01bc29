/*
 * Error codes for card-issuing subscription failures, held as string constants so callers can pass
 * and compare them by value.
 */
namespace obsario.Model.Exceptions.CardIssuing
{
    public static class CardIssuingSubscriptionError
    {
        #region Properties

        public const string NoActiveSubscription = "CARD_ISSUING_NO_ACTIVE_SUBSCRIPTION";

        public const string InvalidIncreaseQuantity = "POSTIVE_NUMBER_REQUIRED";

        public const string SubscriptionLimitReached = "CARD_ISSUING_LIMIT_REACHED_HINT";

        #endregion
    }
}
