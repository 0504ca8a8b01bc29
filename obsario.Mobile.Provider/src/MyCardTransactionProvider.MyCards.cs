/*
 * Lists the connected user's cards from the IssuedCards table with each card's payment method id
 * and the TradCode of the AxeValeur row that id points to. A card with no payment method, or whose
 * id matches no row, gets a null TradCode.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
    public partial class MyCardTransactionProvider
    {
        /// <summary>
        /// The connected user's cards with the payment method each is bound to.
        /// </summary>
        public Task<List<CardTransactionIssuedCardItem>> GetMyCardsAsync()
        {
            var db = dbProvider.Get();
            var cards = db.Table<IssuedCard>().Where(c => c.CardHolderId == connectedUser.ID).ToList();
            return Task.FromResult(cards.Select(c => new CardTransactionIssuedCardItem()
            {
                Id = c.Id,
                PaymentMethodId = c.PaymentMethodId,
                PaymentMethodTradCode = c.PaymentMethodId != null ? db.Find<AxeValeur>(c.PaymentMethodId.Value)?.TradCode : null,
            }).ToList());
        }
    }
}
