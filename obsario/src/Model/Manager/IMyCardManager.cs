/*
 * Card operations on the connected user's own cards: lists and details, configuration, limits,
 * status updates and authentication-method setup. Separate public-key getters exist for PAN
 * reveal, PIN reveal and PIN change, each matched by a reveal or change call that takes a request
 * model. Status updates return an update result rather than the card detail.
 */
using obsario.Model.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    public interface IMyCardManager
    {
        Task<List<IssuedCardList>> GetMyIssuedCardsAsync();

        Task<List<IssuedCardListDetail>> GetMyIssuedCardsDetailAsync();

        Task<IssuedCardDetail> GetMyIssuedCardAsync(int issuedCardId);

        Task<IssuedCardListDetail> GetMyIssuedCardDetailAsync(int issuedCardId);

        Task<AdyenPublicKeyResponse> GetPublicKeyPan();

        Task<AdyenPublicKeyResponse> GetPublicKeyPin();
        Task<AdyenPublicKeyResponse> GetPublicKeyPinChange();

        Task<AdyenRevealCardResponse> RevealCardPan(AdyenRevealCardRequest adyenRevealCardRequest);

        Task<AdyenRevealCardPinResponse> RevealCardPin(AdyenRevealCardRequest adyenRevealCardRequest);

        Task<AdyenChangeCardPinResponse> ChangeCardPin(AdyenChangeCardPinRequest adyenChangeCardPinRequest);

        /// <summary>
        /// Checks a caller-supplied last-four string against the card with issuedCardId.
        /// </summary>
        Task<bool> CheckLastFourNumber(int issuedCardId, string lastFourNumber);

        Task<IssuedCardUpdateResult> UpdateCard(string status, int cardId);

        Task<IssuedCardConfigurationResult> GetCardConfigurationAsync(int cardId);

        Task<IssuedCardLimitsModel> GetCardLimitsAsync(int cardId);

        /// <summary>
        /// Activation and reconfiguration share the same request and response types and both take
        /// the card id.
        /// </summary>
        Task<AuthMethodCardResponse> ActivateWithConfiguredAuthMethod(int cardId, AuthMethodCardRequest authMethodCardRequest);

        Task<AuthMethodCardResponse> ReConfiguredAuthMethod(int cardId, AuthMethodCardRequest authMethodCardRequest);
    }
}
