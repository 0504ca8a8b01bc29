/*
 * Wraps the card holder provider. One method turns a free-text search into query options and maps
 * the provider's results into candidate objects. The other returns the account's card holders
 * exactly as the provider gives them. The only state is the injected provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Manager;
using obsario.Provider;
using System.Threading.Tasks;
using obsario.Model.Models;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public class CardHolderManager : BaseManager, ICardHolderManager
    {
        private readonly ICardHolderProvider cardHolderProvider;

        public CardHolderManager(ICardHolderProvider cardHolderProvider)
        {
            this.cardHolderProvider = cardHolderProvider;
        }

        public async Task<List<CardholderCandidate>> GetAvailableUsersAsync(string search)
        {
            var query = new
                obsario.Model.CardHolderQueryOptions()
                {
                    Search = search
                };

            var cardHolders = await cardHolderProvider.GetAvailableCardHolderListAsync(query);
            // When the provider returns null, the caller gets an empty list instead of null, so
            // the result can be enumerated without a null check.
            return cardHolders != null
                ? cardHolders.Select(CardholderCandidate.Build).ToList()
                : new List<CardholderCandidate>();
        }

        public async Task<List<CardHolderModel>> GetCardHoldersForAccountAsync()
        {
            return await cardHolderProvider.GetCardHoldersForAccountAsync();
        }
    }
}
