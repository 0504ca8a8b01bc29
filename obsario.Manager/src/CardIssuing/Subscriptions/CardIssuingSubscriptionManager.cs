/*
 * Wraps the card-issuing subscription provider, passing the reads and the subscription check
 * through unchanged and guarding the two quantity increases. Each increase first rejects a
 * quantity below one. It then requires an active card-issuing subscription on the account, and
 * only after both checks asks the provider to add the quantity. The outcome is reported as a
 * result object carrying an error code instead of an exception.
 */
using System.Threading.Tasks;
using obsario.Model;
using obsario.Provider;

namespace obsario.Manager.CardIssuing.Subscriptions
{
    public class CardIssuingSubscriptionManager : ICardIssuingSubscriptionManager
    {
        private readonly ICardIssuingSubscriptionProvider subscriptionProvider;

        public CardIssuingSubscriptionManager(ICardIssuingSubscriptionProvider subscriptionProvider)
        {
            this.subscriptionProvider = subscriptionProvider;
        }

        public Task<BalanceAccountSubscriptionInfo> GetBalanceAccountSubscription(int accountId)
        {
            return subscriptionProvider.GetBalanceAccountSubscription(accountId);
        }

        public Task<CardSubscriptionInfo> GetCardSubscription(int accountId)
        {
            return subscriptionProvider.GetCardSubscription(accountId);
        }

        public async Task<IncreaseBalanceAccountSubscriptionResult> IncreaseBalanceAccountSubscription(int accountId, int userId, int additionalQuantity)
        {
            // Zero and negative quantities are refused before any provider call; for example, an
            // additionalQuantity of 0 returns the positive-number failure code.
            if (additionalQuantity <= 0)
            {
                return IncreaseBalanceAccountSubscriptionResult.Failure("POSTIVE_NUMBER_REQUIRED");
            }

            // The subscription check comes after the quantity check, so an invalid quantity is
            // reported even for an account with no subscription.
            if (!this.subscriptionProvider.HasCardIssuingSubscription(accountId))
            {
                return IncreaseBalanceAccountSubscriptionResult.Failure("CARD_ISSUING_NO_ACTIVE_SUBSCRIPTION");
            }

            // Success is returned only after the provider's increase completes; an exception
            // thrown by the provider propagates instead of becoming a Failure result.
            await subscriptionProvider.IncreaseBalanceAccountSubscription(accountId, userId, additionalQuantity);

            return IncreaseBalanceAccountSubscriptionResult.Success();
        }

        public async Task<IncreaseCardSubscriptionResult> IncreaseCardSubscription(int accountId, int userId, int additionalQuantity)
        {
            // The same two guards, in the same order, as the balance-account increase.
            if (additionalQuantity <= 0)
            {
                return IncreaseCardSubscriptionResult.Failure("POSTIVE_NUMBER_REQUIRED");
            }

            if (!this.subscriptionProvider.HasCardIssuingSubscription(accountId))
            {
                return IncreaseCardSubscriptionResult.Failure("CARD_ISSUING_NO_ACTIVE_SUBSCRIPTION");
            }

            await subscriptionProvider.IncreaseCardSubscription(accountId, userId, additionalQuantity);

            return IncreaseCardSubscriptionResult.Success();
        }

        public bool HasCardIssuingSubscription(int accountId)
        {
            return this.subscriptionProvider.HasCardIssuingSubscription(accountId);
        }
    }
}
