/*
 * Checks and reads card issuing subscriptions per account. It also raises the balance account or
 * card subscription quantity by additionalQuantity for a given user.
 */
using obsario.Model;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface ICardIssuingSubscriptionProvider
    {
        bool HasCardIssuingSubscription(int accountId);
        Task<BalanceAccountSubscriptionInfo> GetBalanceAccountSubscription(int accountId);
        Task IncreaseBalanceAccountSubscription(int accountId, int userId, int additionalQuantity);

        Task<CardSubscriptionInfo> GetCardSubscription(int accountId);
        Task IncreaseCardSubscription(int accountId, int userId, int additionalQuantity);
    }
}
