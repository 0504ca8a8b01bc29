/*
 * Serves the connected user's own cards. Every method limits itself to cards held by the connected
 * user, most through myCard, which returns the row only when its holder is that user, so someone
 * else's card behaves like a missing one and yields null or false. Reads then go through
 * CardQueries for limits, models and details, and updates through CardQueries.Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    /// <summary>
    /// The connected user's own issued cards.
    /// </summary>
    public partial class MyCardProvider
    {
        IssuedCard myCard(int issuedCardId)
        {
            var card = dbProvider.Get().Find<IssuedCard>(issuedCardId);
            return card != null && card.CardHolderId == connectedUser.ID ? card : null;
        }

        public Task<bool> CheckLastFourNumber(int issuedCardId, string lastFourNumber)
        {
            var card = myCard(issuedCardId);
            // Accepts either the stored LastFour text or LastFourNumber padded to four digits, so
            // a stored 42 matches "0042"; a card the user does not hold gives false.
            return Task.FromResult(card != null && (card.LastFour == lastFourNumber || card.LastFourNumber?.ToString("0000") == lastFourNumber));
        }

        public Task<IssuedCardLimitsModel> GetCardLimitsAsync(int cardId)
        {
            // Gives null, not an exception, when the card is not the user's.
            return Task.FromResult(myCard(cardId) == null ? null : CardQueries.Limits(dbProvider.Get(), cardId));
        }

        public Task<IssuedCardModel> GetMyCardByIdAsync(int issuedCardId)
        {
            return Task.FromResult(CardQueries.ToModel(dbProvider.Get(), myCard(issuedCardId)));
        }

        public Task<IssuedCardDetail> GetMyIssuedCardAsync(int issuedCardId)
        {
            return Task.FromResult(CardQueries.Detail(dbProvider.Get(), myCard(issuedCardId)));
        }

        public async Task<IssuedCardListDetail> GetMyIssuedCardDetailAsync(int issuedCardId)
        {
            var card = myCard(issuedCardId);
            if (card == null)
                return null;
            // First throws InvalidOperationException when no entry of that list has this id.
            var detail = (await GetMyIssuedCardsDetailAsync()).First(c => c.Id == issuedCardId);
            // The list entry is completed from the row itself and from CardQueries.Detail, whose
            // permission flags are copied over as computed there.
            var full = CardQueries.Detail(dbProvider.Get(), card);
            detail.PaymentInstrumentId = card.CardExternalId;
            detail.BalanceAccountId = card.BalanceAccountId;
            detail.LastTransactionOn = card.LastTransaction;
            detail.CardHolderFirstName = full.CardHolderFirstName;
            detail.CardHolderLastName = full.CardHolderLastName;
            detail.StatusModifiedByFirstName = full.StatusModifiedByFirstName;
            detail.StatusModifiedByLastName = full.StatusModifiedByLastName;
            detail.CanSuspend = full.CanSuspend;
            detail.CanReactivate = full.CanReactivate;
            detail.CanRevealPan = full.CanRevealPan;
            detail.CanRevealPin = full.CanRevealPin;
            detail.CanFirstActivate = full.CanFirstActivate;
            detail.AllowInternet = full.AllowInternet;
            detail.AllowChangeLimit = full.AllowChangeLimit;
            detail.IsLocked = card.IsLocked;
            detail.AuthenticationConfigured = card.AuthenticationConfigured;
            // The currency symbol comes from these limits and stays null when Limits returns null.
            detail.Limits = CardQueries.Limits(dbProvider.Get(), issuedCardId);
            detail.CurrencySymbol = detail.Limits?.Sigle;
            return detail;
        }

        public Task<IssuedCardModel> GetMyIssuedCardWithExternalIdAsync(string externalId)
        {
            var db = dbProvider.Get();
            // Both conditions are in one query, so a card with this external id held by someone
            // else is not found.
            var card = db.Table<IssuedCard>().Where(c => c.CardExternalId == externalId && c.CardHolderId == connectedUser.ID).FirstOrDefault();
            return Task.FromResult(CardQueries.ToModel(db, card));
        }

        public Task<List<IssuedCardList>> GetMyIssuedCardsAsync()
        {
            var db = dbProvider.Get();
            // Holder names come from connectedUser rather than user rows, since every card here is
            // held by the connected user.
            var cards = db.Table<IssuedCard>().Where(c => c.CardHolderId == connectedUser.ID).ToList();
            return Task.FromResult(cards.Select(c =>
            {
                var limits = CardQueries.Limits(db, c.Id);
                // Only cards with a PaymentMethodId look up an AxeValeur row;
                // CustomPaymentMethodName is null otherwise or when the row is missing.
                var paymentMethod = c.PaymentMethodId != null ? db.Find<AxeValeur>(c.PaymentMethodId.Value) : null;
                // HasAlert is set only when AuthenticationConfigured is false, and a card with no
                // weekly limit reads HasWeeklyLimit false with WeeklyLimit 0.
                return new IssuedCardList()
                {
                    Id = c.Id,
                    Type = c.CardType,
                    Status = c.Status,
                    LastFour = c.LastFour,
                    ExpireOn = c.ExpirationDate,
                    LastTransactionOn = c.LastTransaction,
                    CardHolderFirstName = connectedUser.FirstName,
                    CardHolderLastName = connectedUser.LastName,
                    HasAlert = c.AuthenticationConfigured == false,
                    MonthlyLimit = limits.MonthlyLimit,
                    MonthlyUsed = limits.MonthlyUsed,
                    HasWeeklyLimit = limits.WeeklyLimit != null,
                    WeeklyLimit = limits.WeeklyLimit ?? 0m,
                    WeeklyUsed = limits.WeeklyUsed,
                    Sigle = limits.Sigle,
                    CustomPaymentMethodName = paymentMethod?.TradCode,
                };
            }).ToList());
        }

        public Task<IssuedCardModel> GetNotBlockedIssuedCardAsync(int issuedCardId)
        {
            var card = myCard(issuedCardId);
            // Any status other than Active, or a lock, yields null.
            if (card != null && (card.IsLocked || card.Status != "Active"))
                card = null;
            return Task.FromResult(CardQueries.ToModel(dbProvider.Get(), card));
        }

        public Task<IssuedCardModel> UpdateMyCardAsync(IssuedCardModel issuedCard)
        {
            // Ownership is checked on the stored row for the model's Id before anything is
            // written; a foreign or unknown id returns null and saves nothing.
            if (myCard(issuedCard.Id) == null)
                return Task.FromResult<IssuedCardModel>(null);
            var db = dbProvider.Get();
            CardQueries.Save(db, issuedCard);
            // Reread after Save so the caller gets the stored state.
            return Task.FromResult(CardQueries.ToModel(db, db.Find<IssuedCard>(issuedCard.Id)));
        }
    }
}
