using obsario.Model;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace obsario.Provider
{
    /// <summary>
    /// Cards seen from the signed-in user's side; every lookup is limited to that user's cards.
    /// </summary>
    public interface IMyCardProvider
    {
        /// <summary>
        /// Get user's cards
        /// </summary>
        /// <returns></returns>
        Task<List<IssuedCardList>> GetMyIssuedCardsAsync();

        /// <summary>
        /// Get user's cards with details
        /// </summary>
        /// <returns></returns>
        Task<List<IssuedCardListDetail>> GetMyIssuedCardsDetailAsync();

        /// <summary>
        /// Get user's card from its id
        /// </summary>
        /// <param name="issuedCardId">issuedCardId</param>
        /// <returns></returns>
        Task<IssuedCardDetail> GetMyIssuedCardAsync(int issuedCardId);

        /// <summary>
        /// Get user's card with details
        /// </summary>
        /// <param name="issuedCardId">issuedCardId</param>
        /// <returns></returns>
        Task<IssuedCardListDetail> GetMyIssuedCardDetailAsync(int issuedCardId);

        /// <summary>
        /// Get user's active card from its external id
        /// </summary>
        /// <param name="externalId"></param>
        /// <returns></returns>
        Task<IssuedCardModel> GetMyIssuedCardWithExternalIdAsync(string externalId);
        /// <summary>
        /// Get a not blocked card from its id. If the card is not found or if it is blocked, the return value will be null.
        /// </summary>
        /// <param name="issuedCardId">issued card id</param>
        /// <returns></returns>
        Task<IssuedCardModel> GetNotBlockedIssuedCardAsync(int issuedCardId);

        /// <summary>
        /// Get my card by id
        /// </summary>
        /// <param name="issuedCardId"></param>
        /// <returns></returns>
        Task<IssuedCardModel> GetMyCardByIdAsync(int issuedCardId);

        /// <summary>
        /// Check if last four number is the same as expected
        /// </summary>
        /// <param name="issuedCardId"></param>
        /// <param name="lastFourNumber"></param>
        /// <returns></returns>
        Task<bool> CheckLastFourNumber(int issuedCardId, string lastFourNumber);

        /// <summary>
        /// Update card (currently control password & PIN code)
        /// </summary>
        /// <param name="issuedCard"></param>
        /// <returns></returns>
        Task<IssuedCardModel> UpdateMyCardAsync(IssuedCardModel issuedCard);

        /// <summary>
        /// Get card limits
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        Task<IssuedCardLimitsModel> GetCardLimitsAsync(int cardId);
    }
}
