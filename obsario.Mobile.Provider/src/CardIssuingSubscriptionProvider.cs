/*
 * Card-issuing and balance-account subscriptions are not supported here: every member throws
 * NotSupportedException. The members are expression-bodied rather than async, so the exception is
 * thrown at the call itself instead of being stored in the returned Task. Callers therefore see it
 * before any await.
 */
using obsario.Model;
using obsario.Provider;
using System;
using System.Threading.Tasks;

namespace obsario.Mobile.Provider
{
    public class CardIssuingSubscriptionProvider : ICardIssuingSubscriptionProvider
    {
        public Task<BalanceAccountSubscriptionInfo> GetBalanceAccountSubscription(int accountId) => throw new NotSupportedException();
        public Task<CardSubscriptionInfo> GetCardSubscription(int accountId) => throw new NotSupportedException();
        public bool HasCardIssuingSubscription(int accountId) => throw new NotSupportedException();
        public Task IncreaseBalanceAccountSubscription(int accountId, int userId, int additionalQuantity) => throw new NotSupportedException();
        public Task IncreaseCardSubscription(int accountId, int userId, int additionalQuantity) => throw new NotSupportedException();
    }
}
