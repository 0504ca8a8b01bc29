/*
 * Serves the connected user's own issued cards. Read queries go straight to the card provider.
 * Sensitive operations (revealing the PAN or PIN, changing the PIN, configuring the authentication
 * method, suspending or activating) combine a local card lookup with a call to the external card
 * issuer. Most failures come back as Failure results carrying error codes, while missing cards and
 * disallowed configurations throw. Where local state changes, the issuer call comes first and the
 * card is persisted through UpdateMyCardAsync afterwards.
 */
using Newtonsoft.Json;
using obsario.common.Helpers;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Manager;
using obsario.Model.Exceptions.CardIssuing;
using obsario.Model.Services;
using obsario.Provider;
using obsario.SharedConfiguration;
using obsario.Services;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public class MyCardManager : BaseManager, IMyCardManager
    {
        private readonly IMyCardProvider myCardProvider;
        private readonly IExternalCardIssuerManager externalCardIssuerManager;
        private readonly IAppManager appManager;
        private readonly ConnectedUser connectedUser;
        private readonly ICardIssuingTraceService traceService;
        private readonly IIssuedCardLimitIncreaseRequestProvider issuedCardLimitIncreaseRequestProvider;
        private readonly IGlobalSettings globalSettings;
        private readonly IClockService clockService;

        public MyCardManager(
            IMyCardProvider myCardProvider,
            IExternalCardIssuerManager externalCardIssuerManager,
            IAppManager appManager,
            ConnectedUser connectedUser,
            ICardIssuingTraceService traceService,
            IIssuedCardLimitIncreaseRequestProvider issuedCardLimitIncreaseRequestProvider,
            IGlobalSettingsService globalSettingsService,
            IClockService clockService)
        {
            this.myCardProvider = myCardProvider;
            this.externalCardIssuerManager = externalCardIssuerManager;
            this.appManager = appManager;
            this.connectedUser = connectedUser;
            this.traceService = traceService;
            this.issuedCardLimitIncreaseRequestProvider = issuedCardLimitIncreaseRequestProvider;
            this.clockService = clockService;
            // The settings value is read once here; getCardHolderMail later uses its NoMailDomain.
            this.globalSettings = globalSettingsService.Value;
        }

        public async Task<List<IssuedCardList>> GetMyIssuedCardsAsync()
        {
            return await this.myCardProvider.GetMyIssuedCardsAsync();
        }

        public async Task<List<IssuedCardListDetail>> GetMyIssuedCardsDetailAsync()
        {
            return await this.myCardProvider.GetMyIssuedCardsDetailAsync();
        }

        public async Task<IssuedCardDetail> GetMyIssuedCardAsync(int issuedCardId)
        {
            return await this.myCardProvider.GetMyIssuedCardAsync(issuedCardId);
        }

        public async Task<IssuedCardListDetail> GetMyIssuedCardDetailAsync(int issuedCardId)
        {
            return await this.myCardProvider.GetMyIssuedCardDetailAsync(issuedCardId);
        }

        public async Task<AdyenPublicKeyResponse> GetPublicKeyPan()
        {
            return await this.externalCardIssuerManager.GetPublicKeyPan();
        }

        public async Task<AdyenPublicKeyResponse> GetPublicKeyPin()
        {
            return await this.externalCardIssuerManager.GetPublicKeyPin();
        }

        public async Task<AdyenPublicKeyResponse> GetPublicKeyPinChange()
        {
            return await this.externalCardIssuerManager.GetPublicKeyPinChange();
        }

        /// <summary>
        /// The card is looked up by the request's PaymentInstrumentId before anything is sent to
        /// the issuer. A request naming an id that this lookup does not return ends with
        /// CARD_NOT_FOUND.
        /// </summary>
        public async Task<AdyenRevealCardResponse> RevealCardPan(AdyenRevealCardRequest adyenRevealCardRequest)
        {
            var card = await myCardProvider.GetMyIssuedCardWithExternalIdAsync(adyenRevealCardRequest.PaymentInstrumentId);
            if (card is null)
            {
                return AdyenRevealCardResponse.Failure("CARD_NOT_FOUND");
            }
            // Unlike the PIN methods, a non-empty RealUserMail blocks the PAN reveal whatever the
            // card status.
            if (!string.IsNullOrEmpty(connectedUser.RealUserMail))
            {
                return AdyenRevealCardResponse.Failure("CARD_REVEAL_NOT_ALLOWED");
            }
            return await externalCardIssuerManager.GetCardPanEncrypted(adyenRevealCardRequest);
        }

        public async Task<AdyenRevealCardPinResponse> RevealCardPin(AdyenRevealCardRequest adyenRevealCardRequest)
        {
            var card = await myCardProvider.GetMyIssuedCardWithExternalIdAsync(adyenRevealCardRequest.PaymentInstrumentId);
            if (card is null)
            {
                return AdyenRevealCardPinResponse.Failure("CARD_NOT_FOUND");
            }
            // The reveal is blocked only when RealUserMail is set and the card status is not
            // "Ordered". With an "Ordered" card it goes through.
            if (!string.IsNullOrEmpty(connectedUser.RealUserMail) && card.Status != "Ordered")
            {
                return AdyenRevealCardPinResponse.Failure("CARD_REVEAL_NOT_ALLOWED");
            }
            // Any exception from the issuer call, whatever its cause, is turned into
            // CARD_PIN_TOO_MANY_ATTEMPT instead of propagating.
            try
            {
                return await externalCardIssuerManager.GetCardPinEncrypted(adyenRevealCardRequest);
            }
            catch
            {
                return AdyenRevealCardPinResponse.Failure("CARD_PIN_TOO_MANY_ATTEMPT");
            }
        }

        public async Task<AdyenChangeCardPinResponse> ChangeCardPin(AdyenChangeCardPinRequest adyenChangeCardPinRequest)
        {
            var card = await myCardProvider.GetMyIssuedCardWithExternalIdAsync(adyenChangeCardPinRequest.PaymentInstrumentId);
            if (card is null)
            {
                return AdyenChangeCardPinResponse.Failure("CARD_NOT_FOUND");
            }
            // Same rule as RevealCardPin, returning the same CARD_REVEAL_NOT_ALLOWED code.
            if (!string.IsNullOrEmpty(connectedUser.RealUserMail) && card.Status != "Ordered")
            {
                return AdyenChangeCardPinResponse.Failure("CARD_REVEAL_NOT_ALLOWED");
            }
            // Any issuer exception here becomes CARD_PIN_CHANGE_UNSUCCESSFUL.
            try
            {
                return await externalCardIssuerManager.ChangeCardPinEncrypted(adyenChangeCardPinRequest);
            }
            catch 
            {
                return AdyenChangeCardPinResponse.Failure("CARD_PIN_CHANGE_UNSUCCESSFUL");
            }
        }

        /// <summary>
        /// First-time setup of the card's authentication. It throws when the not-blocked lookup
        /// returns nothing or authentication is already configured, and returns validation failures
        /// as results. It sends the password, the phone and the SanitizeMail result to the issuer,
        /// then marks the card configured locally. Virtual and VirtualUnique cards are also
        /// activated locally and at the issuer before the single save.
        /// </summary>
        public async Task<AuthMethodCardResponse> ActivateWithConfiguredAuthMethod(int cardId, AuthMethodCardRequest authMethodCardRequest)
        {
            IssuedCardModel issuedCard = await myCardProvider.GetNotBlockedIssuedCardAsync(cardId);
            if (issuedCard is null)
            {
                throw new obsarioException("CARD_NOT_FOUND");
            }

            // A null flag counts as not configured; ReConfiguredAuthMethod is the path without
            // this check.
            if (issuedCard.AuthenticationConfigured.GetValueOrDefault())
            {
                throw new obsarioException("CARD_ISSUING_CONFIGURATION_ALREADY_SETTED_UP");
            }

            // This call throws when the configuration disallows internet payments; other
            // rejections come back as failure results.
            AuthMethodCardResponse result = _EnsureConfigurationCanBeDone(issuedCard.IssuedCardConfiguration, authMethodCardRequest);
            if (!result.IsSuccess)
            {
                return result;
            }

            // Email is null when the connected user has no mail or a mail on the no-mail domain.
            PartnerUpdateIssuedCardRequest partnerUpdateIssuedCardRequest = new PartnerUpdateIssuedCardRequest
            {
                ExternalId = issuedCard.CardExternalId,
                Password = authMethodCardRequest.Password,
                Phone = authMethodCardRequest.Phone,
                Email = this.getCardHolderMail(connectedUser)
            };
            
            // The issuer result is returned as is, and the local state below is updated only when
            // it reports success.
            result = await externalCardIssuerManager.ConfigureAuthMethod(partnerUpdateIssuedCardRequest);
            if (!result.IsSuccess)
            {
                return result;
            }
            issuedCard.ConfigureAuthentication();
            if (issuedCard.CardType == "Virtual" || issuedCard.CardType == "VirtualUnique")
            {
                issuedCard.Activate(ActorUpdateStatus.User(connectedUser.ID));
                await externalCardIssuerManager.ActivateCardAsync(issuedCard.CardExternalId);
            }
            await myCardProvider.UpdateMyCardAsync(issuedCard);

            return result;
        }

        /// <summary>
        /// Uses the same validation and issuer request as ActivateWithConfiguredAuthMethod, but has
        /// no already-configured check and no activation. The card is marked configured and saved
        /// after the issuer call, and the issuer result is returned.
        /// </summary>
        public async Task<AuthMethodCardResponse> ReConfiguredAuthMethod(int cardId, AuthMethodCardRequest authMethodCardRequest)
        {
            IssuedCardModel issuedCard = await myCardProvider.GetNotBlockedIssuedCardAsync(cardId);
            if (issuedCard is null)
            {
                throw new obsarioException("CARD_NOT_FOUND");
            }

            AuthMethodCardResponse result = _EnsureConfigurationCanBeDone(issuedCard.IssuedCardConfiguration, authMethodCardRequest);
            if (!result.IsSuccess)
            {
                return result;
            }

            PartnerUpdateIssuedCardRequest partnerUpdateIssuedCardRequest = new PartnerUpdateIssuedCardRequest
            {
                ExternalId = issuedCard.CardExternalId,
                Password = authMethodCardRequest.Password,
                Phone = authMethodCardRequest.Phone,
                Email = this.getCardHolderMail(connectedUser)
            };
            
            result = await externalCardIssuerManager.ConfigureAuthMethod(partnerUpdateIssuedCardRequest);
            issuedCard.ConfigureAuthentication();
            await myCardProvider.UpdateMyCardAsync(issuedCard);

            return result;
        }

        private string getCardHolderMail(ConnectedUser connectedUser)
        {
            var noMailDomain = this.globalSettings.NoMailDomain;
            string cardHolderMail =
                !string.IsNullOrEmpty(connectedUser?.Mail) &&
                !connectedUser.Mail.ToLower().EndsWith("@" + noMailDomain)
                    ? connectedUser.Mail
                    : null;
            if (cardHolderMail == null)
            {
                return null;
            }
            return StringHelper.SanitizeMail(cardHolderMail);
        }

        /// <summary>
        /// Validation shared by both auth-method paths, in a fixed order: internet payments must be
        /// allowed (otherwise it throws), password and phone must be present, then the password
        /// format is checked.
        /// </summary>
        private static AuthMethodCardResponse _EnsureConfigurationCanBeDone(IssuedCardConfigurationModel configuration, AuthMethodCardRequest authMethodCardRequest)
        {
            if (!configuration.AllowInternet)
            {
                throw new obsarioException("CARD_ISSUING_INTERNET_PAYMENT_NOT_ALLOWED");
            }

            if (string.IsNullOrEmpty(authMethodCardRequest.Password) || string.IsNullOrEmpty(authMethodCardRequest.Phone))
            {
                return AuthMethodCardResponse.Failure("CARD_INVALID_AUTH_METHOD_PARAMS");
            }

            if (!_IsPasswordValid(authMethodCardRequest.Password))
            {
                return AuthMethodCardResponse.Failure("BAD_PASSWORD");
            }

            return AuthMethodCardResponse.Success();
        }

        public async Task<bool> CheckLastFourNumber(int issuedCardId, string lastFourNumber)
        {
            return await myCardProvider.CheckLastFourNumber(issuedCardId, lastFourNumber);
        }

        /// <summary>
        /// Applies a status change for the connected user's card. Suspend and Activate return
        /// whether the state actually changed, and only then are the issuer and the database
        /// updated. A card already in the requested state skips both and still returns Success. Any
        /// status other than "Suspended" or "Activated" is traced and reported as
        /// CARD_INTERNAL_ERROR.
        /// </summary>
        public async Task<IssuedCardUpdateResult> UpdateCard(string status, int cardId)
        {
            IssuedCardModel card = await this.getMyCardAsync(cardId);
            bool isUpdated;
            switch (status)
            {
                case "Suspended":
                    isUpdated = card.Suspend(ActorUpdateStatus.User(this.connectedUser.ID));
                    if (isUpdated)
                    {
                        await this.externalCardIssuerManager.SuspendCardAsync(card.CardExternalId);
                    }
                    break;

                case "Activated":
                    isUpdated = card.Activate(ActorUpdateStatus.User(this.connectedUser.ID));
                    if (isUpdated)
                    {
                        await this.externalCardIssuerManager.ActivateCardAsync(card.CardExternalId);
                    }
                    break;

                default:
                    traceService.Error($"Une erreur est survenue lors de la mise à jour de la carte; cardId: {card.Id}, status: {status}");
                    return IssuedCardUpdateResult.Failure("CARD_INTERNAL_ERROR");
            }

            if (isUpdated)
            {
                // A save failure is traced and returned as CARD_INTERNAL_ERROR instead of
                // propagating.
                try
                {
                    await this.myCardProvider.UpdateMyCardAsync(card);
                }
                catch(Exception ex)
                {
                    traceService.Error($"Une erreur est survenue lors de la mise à jour de la carte en bdd; cardId: {card.Id}, status: {status}", ex);
                    return IssuedCardUpdateResult.Failure("CARD_INTERNAL_ERROR");
                }
            }

            return IssuedCardUpdateResult.Success(card.Id);
        }

        /// <summary>
        /// Goes through getMyCardAsync, so a card without an external id throws here too. The card
        /// is then paired with its currency from appManager.
        /// </summary>
        public async Task<IssuedCardConfigurationResult> GetCardConfigurationAsync(int cardId)
        {
            var card = await this.getMyCardAsync(cardId);
            var cardCurrency = this.appManager.GetDevise(card.DeviseID);
            return IssuedCardConfigurationResult.FromModel(card, cardCurrency);
        }

        public async Task<IssuedCardLimitsModel> GetCardLimitsAsync(int cardId)
        {
            return await myCardProvider.GetCardLimitsAsync(cardId);
        }

        /// <summary>
        /// Return the card if current user is the owner
        /// </summary>
        /// <exception cref="IssuedCardException"></exception>
        private async Task<IssuedCardModel> getMyCardAsync(int cardId)
        {
            // A card without an external id is rejected because UpdateCard passes CardExternalId
            // to the issuer.
            var card = await myCardProvider.GetMyCardByIdAsync(cardId);
            if (card is null)
            {
                throw new IssuedCardException("CARD_NOT_FOUND");
            }
            if (string.IsNullOrEmpty(card.CardExternalId))
            {
                throw new IssuedCardException("CARD_HAS_NO_EXTERNALID");
            }

            return card;
        }

        /// <summary>
        /// The length must be 6 to 30. The regex caps it at 30 characters from its allowed set
        /// (ASCII letters, digits, some accented letters and listed symbols; no space, dot or @),
        /// and the length check sets the minimum. Example: "Pa$$w0rd" (8) passes, "abc12" (5) fails
        /// on length, and "abc 1234" fails on the space.
        /// </summary>
        private static bool _IsPasswordValid(string password)
        {
            Regex rex = new Regex(@"^[a-zA-Z0-9äöüßÄÖÜ+\-*/ç%()=?!~#'"",;:$&àùòâôûáúó]{1,30}$");
            int passwordMinSize = 6;
            return password.Length >= passwordMinSize && rex.IsMatch(password);
        }
    }
}
