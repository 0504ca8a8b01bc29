/*
 * Account-level management of issued cards: listing and counting with query options, reading
 * details, configuration and limits, creating a card for a user under a given account, changing
 * status, cancelling, and processing card order events. Status changes arrive as a raw string
 * together with the card id.
 */
using obsario.Model.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    public interface IIssuedCardManager
    {
        Task<List<IssuedCardItem>> GetCardsForAccountAsync(IssuedCardQueryOptions options);

        Task<int> CountCardsForAccountAsync(IssuedCardQueryOptions options);

        Task<IssuedCardDetail> GetCardDetailAsync(int id);

        Task<IssuedCardCreationResult> CreateCardForUserAsync(int accountId, IssuedCardForCreation issuedCardForCreation);

        Task<IssuedCardDetail> UpdateCardAsync(string status, int cardId);

        Task<IssuedCardConfigurationResult> GetCardConfigurationAsync(int cardId);

        Task<IssuedCardConfigurationResult> UpdateCardConfigurationAsync(IssuedCardConfigurationRequest configuration);

        Task<IssuedCardLimitsModel> GetCardLimitsAsync(int cardId);

        Task<IssuedCardDetail> CancelCardAsync(int cardId);

        /// <summary>
        /// Synchronous check by user id; the async method below asks instead whether any card was
        /// already activated.
        /// </summary>
        bool HasActiveIssuedCard(int userId);

        Task<bool> HasAnyCardAlreadyActivatedAsync(int userID);

        Task<IssuedCardModel> GetIssuedCardByExternalIdAsync(string cardExternalId);

        Task ProcessNewCardOrderReceivedAsync(CardOrderEventReceived cardOrderEventReceived);
    }
}
