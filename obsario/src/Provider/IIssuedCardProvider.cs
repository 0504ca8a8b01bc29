using obsario.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    /// <summary>
    /// Company payment cards issued on an account, with their external issuer ids, limits and
    /// manager checks.
    /// </summary>
    public interface IIssuedCardProvider
    {
        /// <summary>
        /// Get cards for account base on query options
        /// </summary>
        /// <param name="queryOptions"></param>
        /// <returns></returns>
        Task<List<IssuedCardItem>> GetCardsForAccountAsync(IssuedCardQueryOptions queryOptions);
        /// <summary>
        /// Count cards for account base on query options
        /// </summary>
        /// <param name="queryOptions"></param>
        /// <returns></returns>
        Task<int> CountCardsForAccountAsync(IssuedCardQueryOptions queryOptions);
        /// <summary>
        /// Create a card
        /// </summary>
        /// <param name="issuedCardModel"></param>
        /// <returns></returns>
        Task CreateIssuedCardAsync(IssuedCardModel issuedCardModel);

        /// <summary>
        /// Indicate if the account has any card
        /// </summary>
        /// <returns></returns>
        bool HasAnyCard();

        /// <summary>
        /// Get external account for a card holder's id
        /// </summary>
        /// <param name="cardHolderId"></param>
        /// <returns></returns>
        Task<string> GetExternalIdFromUserIdAsync(int cardHolderId);

        /// <summary>
        /// Get a card by its id
        /// </summary>
        /// <param name="issuedCardId"></param>
        /// <returns></returns>
        Task<IssuedCardModel> GetByIdAsync(int issuedCardId);

        /// <summary>
        /// Indicate if user has an active card
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        bool HasActiveCard(int userId);

        /// <summary>
        /// Get a not blocked card by its id
        /// </summary>
        /// <param name="issuedCardId"></param>
        /// <returns></returns>
        Task<IssuedCardModel> GetNotBlockedIssuedCardAsync(int issuedCardId);

        /// <summary>
        /// Get a card by the linked external card id
        /// </summary>
        /// <param name="externalCardId"></param>
        /// <returns></returns>
        Task<IssuedCardModel> GetByExternalIdAsync(string externalCardId);

        /// <summary>
        /// Find a card by external card & external issuer ids
        /// </summary>
        /// <param name="externalBalanceAccountId">External issuer id (ex Adyen's balance acount id)</param>
        /// <param name="externalIssuedCardId">External card id (ex Adyen's balance card id)</param>
        /// <returns></returns>
        Task<IssuedCardModel> FindByExternalIdAsync(string externalBalanceAccountId, string externalIssuedCardId);

        /// <summary>
        /// Get full card details
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        Task<IssuedCardDetail> GetCardDetailAsync(int cardId);

        /// <summary>
        /// Update issued card
        /// </summary>
        /// <param name="issuedCardModel"></param>
        /// <returns></returns>
        Task<IssuedCardModel> UpdateIssuedCardAsync(IssuedCardModel issuedCardModel);

        /// <summary>
        /// Indicate if account has account managers
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        bool HasIssuedCardPlanOptionManagers(int accountId);

        /// <summary>
        /// Find a default card by external card & external account ids
        /// </summary>
        /// <param name="balanceAccountId">Internal issuer id (OBSARIO's issuer database id)</param>
        /// <param name="externalCardId">External card id (ex Adyen's balance card id)</param>
        /// <returns></returns>
        Task<IssuedCardModel> FindByDefaultCardByExternalIdAsync(int balanceAccountId, string externalCardId);

        /// <summary>
        /// Get risk limits for a card
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        Task<IssuedCardLimitsModel> GetCardLimitsAsync(int cardId);

        /// <summary>
        /// Get a card by id with a management privilege check (manager)
        /// </summary>
        /// <param name="issuedCardId"></param>
        /// <returns></returns>
        Task<IssuedCardModel> GetByIdWithPrivilegeAsync(int issuedCardId);

        /// <summary>
        /// Indicate that the account have already ordered a card
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        Task<bool> HasAnyCardAlreadyActivatedAsync(int userID);
    }
}
