/*
 * Declares reads and quantity increases for an account's card-issuing subscriptions, for both
 * balance accounts and cards. The increase calls take the acting user ID and an extra quantity.
 * HasCardIssuingSubscription is the only synchronous member.
 */
using obsario.Model;
using System.Threading.Tasks;

namespace obsario.Manager
{
    public interface ICardIssuingSubscriptionManager
    {
        Task<BalanceAccountSubscriptionInfo> GetBalanceAccountSubscription(int accountId);

        Task<IncreaseBalanceAccountSubscriptionResult> IncreaseBalanceAccountSubscription(
            int accountId, int userId, int additionalQuantity);

        Task<CardSubscriptionInfo> GetCardSubscription(int accountId);

        bool HasCardIssuingSubscription(int accountId);

        Task<IncreaseCardSubscriptionResult> IncreaseCardSubscription(
            int accountId, int userId, int additionalQuantity);
    }
}
