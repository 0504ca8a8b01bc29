/*
 * Async card holder lists, one filtered by query options and one taking no parameters.
 */
using obsario.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface ICardHolderProvider
    {
        Task<List<CardHolderModel>> GetAvailableCardHolderListAsync(
            CardHolderQueryOptions queryOptions);

        Task<List<CardHolderModel>> GetCardHoldersForAccountAsync();
    }
}
