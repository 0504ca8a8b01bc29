/*
 * Lists users who could become card holders, filtered by a search string, and the account's
 * existing card holders.
 */
using obsario.Model.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    public interface ICardHolderManager
    {
        Task<List<CardholderCandidate>> GetAvailableUsersAsync(string search);
        Task<List<CardHolderModel>> GetCardHoldersForAccountAsync();
    }
}
