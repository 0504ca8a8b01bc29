/*
 * Manages the lifecycle of issued payment cards for an account. It creates cards through an
 * external card issuer and stores the resulting record, applies status and configuration changes,
 * and records order tracking from incoming order events. Reads and counts pass straight to the
 * issued-card provider. Creation, status and configuration changes go to the external issuer
 * first, and the local record is saved only after that call returns. Operations on an existing
 * card load it through getIssuedCardAsync, so they act only on a card that exists and has an
 * external id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Exceptions.CardIssuing;
using obsario.Model.Manager;
using obsario.Model.Models;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public class IssuedCardManager : BaseManager, obsario.Model.Manager.IIssuedCardManager
    {
        private readonly obsario.Provider.IIssuedCardProvider issuedCardProvider;
        private readonly obsario.Model.Manager.IExternalCardIssuerManager externalCardIssuerManager;
        private readonly obsario.Provider.IUserProvider userProvider;
        private readonly obsario.Model.Services.IClockService clockService;
        private readonly obsario.Provider.IBalanceAccountProvider balanceAccountProvider;
        private readonly IAppManager appManager;
        private readonly obsario.Provider.ConnectedUser connectedUser;
        private readonly obsario.Provider.ICardCountryConfigurationProvider cardCountryConfigurationProvider;
        private readonly obsario.Model.In2fContext context;
        private readonly obsario.Provider.ICardIssuingSubscriptionProvider subscriptionProvider;
        private readonly obsario.Services.ICardIssuingTraceService traceService;
        private readonly obsario.Provider.IAxeProvider axeProvider;
        private const string BaseCountryIsoCode = "FR";
        /// <summary>
        /// Upper bound on the street name of a physical card's delivery address: 38 characters pass
        /// and 39 are rejected. City and zip code are only checked for being non-empty.
        /// </summary>
        private const int MaxAddressLength = 38;

        public IssuedCardManager(
            obsario.Provider.IIssuedCardProvider issuedCardProvider,
            obsario.Model.Manager.IExternalCardIssuerManager externalCardIssuerManager,
            obsario.Provider.IUserProvider userProvider,
            obsario.Model.Services.IClockService clockService,
            obsario.Provider.IBalanceAccountProvider balanceAccountProvider,
            IAppManager appManager,
            obsario.Provider.ConnectedUser connectedUser,
            obsario.Provider.ICardCountryConfigurationProvider cardCountryConfigurationProvider,
            obsario.Model.In2fContext context,
            obsario.Provider.ICardIssuingSubscriptionProvider subscriptionProvider,
            obsario.Services.ICardIssuingTraceService traceService,
            obsario.Provider.IAxeProvider axeProvider)
        {
            this.issuedCardProvider = issuedCardProvider;
            this.externalCardIssuerManager = externalCardIssuerManager;
            this.userProvider = userProvider;
            this.clockService = clockService;
            this.balanceAccountProvider = balanceAccountProvider;
            this.appManager = appManager;
            this.connectedUser = connectedUser;
            this.cardCountryConfigurationProvider = cardCountryConfigurationProvider;
            this.context = context;
            this.subscriptionProvider = subscriptionProvider;
            this.traceService = traceService;
            this.axeProvider = axeProvider;
        }

        public async Task<List<obsario.Model.IssuedCardItem>> GetCardsForAccountAsync(obsario.Model.IssuedCardQueryOptions options)
        {
            return await issuedCardProvider.GetCardsForAccountAsync(options);
        }

        public async Task<int> CountCardsForAccountAsync(obsario.Model.IssuedCardQueryOptions options)
        {
            return await issuedCardProvider.CountCardsForAccountAsync(options);
        }

        public async Task<bool> HasAnyCardAlreadyActivatedAsync(int userID)
        {
            return await issuedCardProvider.HasAnyCardAlreadyActivatedAsync(userID);
        }

        /// <summary>
        /// Checks run in this order: card issuing must be active for the account, then the
        /// subscription limit (skipped for VirtualUnique cards), then field validation. Business
        /// refusals come back as Failure results carrying a translation key, while invalid input
        /// throws IssuedCardForCreationException from the validation helpers. The local record is
        /// written only after the external issuer reports success, and its new Id is returned.
        /// </summary>
        public async Task<IssuedCardCreationResult> CreateCardForUserAsync(int accountId, IssuedCardForCreation issuedCardForCreation)
        {
            if (!await balanceAccountProvider.IsCardIssuingActivatedForUserAsync(accountId))
            {
                return IssuedCardCreationResult.Failure("CARD_ISSUING_NO_BALANCE_ACCOUNT_SUBTITLE");
            }

            // A null CardType is not equal to this name either, so it still goes through the
            // subscription check before validation rejects it.
            if (issuedCardForCreation.CardType != nameof(obsario.Model.CardType.VirtualUnique))
            {
                var cardSubscription = await subscriptionProvider.GetCardSubscription(accountId);
                if (!cardSubscription.CanCreateNew)
                {
                    return IssuedCardCreationResult.Failure("CARD_ISSUING_ISSUED_CARD_LIMIT_REACHED");
                }
            }

            validateCreationParameters(issuedCardForCreation, accountId);

            // Throws when the cardholder has no balance account, after the external issuer has
            // been checked for nothing yet.
            var cardEnrollmentRequest = await getCardCreationInfoAsync(issuedCardForCreation);

            var createdCard = await externalCardIssuerManager.CreateCardForUser(cardEnrollmentRequest);

            if (createdCard is { IsSuccess: false })
            {
                return IssuedCardCreationResult.Failure(createdCard.Error);
            }

            var issuedCardModel = obsario.Model.IssuedCardModel.Create(cardEnrollmentRequest, createdCard, clockService.GetUtcNow(), context.NewGuid());
            await issuedCardProvider.CreateIssuedCardAsync(issuedCardModel);

            return IssuedCardCreationResult.Success(issuedCardModel.Id);
        }

        /// <summary>
        /// Applies order tracking from an issuer event to the matching local card. An unknown
        /// external id is logged as a warning and ignored instead of throwing.
        /// </summary>
        public async Task ProcessNewCardOrderReceivedAsync(CardOrderEventReceived cardOrderEventReceived)
        {
            var issuedCard = await issuedCardProvider.GetByExternalIdAsync(cardOrderEventReceived.PaymentInstrumentID);
            if (issuedCard == null)
            {
                traceService.Warning($"{nameof(IssuedCardManager)}.{nameof(ProcessNewCardOrderReceivedAsync)}: card with externalId {cardOrderEventReceived.PaymentInstrumentID} not found");

                return;
            }
            
            // A non-physical card is only logged; the tracking update below still runs for it.
            if (issuedCard.CardType != nameof(obsario.Model.CardType.Physical))
            {
                traceService.Warning($"{nameof(IssuedCardManager)}.{nameof(ProcessNewCardOrderReceivedAsync)}:invalid issued card type for {issuedCard.Id}");
            }
            
            issuedCard.UpdateTracking(cardOrderEventReceived);
            await issuedCardProvider.UpdateIssuedCardAsync(issuedCard);
        }

        /// <summary>
        /// The balance account is looked up by cardholder id, not by account id, and its CountryID
        /// selects the card country configuration. The delivery address country is resolved
        /// separately to an ISO code, and connectedUser.ID and a fresh GUID from the context also
        /// go into the request.
        /// </summary>
        private async Task<CardCreationInfo> getCardCreationInfoAsync(IssuedCardForCreation issuedCardForCreation)
        {
            var balanceAccount = await balanceAccountProvider.GetBalanceAccountForUserIdAsync(issuedCardForCreation.CardHolderId);
            if (balanceAccount == null)
            {
                throw new IssuedCardForCreationException("BALANCE_ACCOUNT_NOT_FOUND", new Dictionary<string, string> { { "UserId", issuedCardForCreation.CardHolderId.ToString() } });
            }
            var cardHolderIdExternalId = await issuedCardProvider.GetExternalIdFromUserIdAsync(issuedCardForCreation.CardHolderId);
            var cardCountryConfig = await cardCountryConfigurationProvider.GetForCountryAsync(balanceAccount.CountryID);

            return CardCreationInfo.Create(balanceAccount,
                                            getAccountTenantId(),
                                            issuedCardForCreation,
                                            cardCountryConfig,
                                            cardHolderIdExternalId,
                                            connectedUser.ID,
                                            getCountryIsoCode(issuedCardForCreation.AddressCountryId),
                                            context.NewGuid());
        }

        /// <summary>
        /// Maps a country id to a two-letter region code through the country's culture name; for
        /// example a culture of "fr-BE" gives "BE". A country id not found in appManager.Countries,
        /// or a culture name RegionInfo rejects, falls back to BaseCountryIsoCode instead of
        /// failing the creation.
        /// </summary>
        private string getCountryIsoCode(int countryId)
        {
            var country = appManager.Countries.FirstOrDefault(c => c.ID == countryId);

            if (country == null)
            {
                return BaseCountryIsoCode;
            }

            try
            {
                var region = new RegionInfo(country.Culture);
                return region.TwoLetterISORegionName;
            }
            catch (Exception)
            {
                return BaseCountryIsoCode;
            }
        }

        /// <summary>
        /// Account checks run before the card type check, so a missing cardholder is reported ahead
        /// of a missing type. The address check runs last and only applies to physical cards.
        /// </summary>
        private void validateCreationParameters(IssuedCardForCreation issuedCardForCreation, int accountId)
        {
            validateAccount(issuedCardForCreation, accountId);

            if (issuedCardForCreation.CardType == null)
            {
                throw new IssuedCardForCreationException("CARD_TYPE_IS_REQUIRED_ERROR");
            }

            _ValidatePhysicalCard(issuedCardForCreation);
        }

        /// <summary>
        /// Requires a non-zero cardholder id that resolves to a user whose AccountID equals
        /// accountId. A user of another account is rejected with INCORRECT_ACCOUNT_FOR_USER, and
        /// the exception data carries the ids involved.
        /// </summary>
        private void validateAccount(IssuedCardForCreation issuedCardForCreation, int accountId)
        {
            if (issuedCardForCreation.CardHolderId == 0)
            {
                throw new IssuedCardForCreationException("CARDHOLDER_IS_REQUIRED_ERROR");
            }

            var cardHolder = userProvider.GetUser(issuedCardForCreation.CardHolderId) ;
            if (cardHolder == null)
            {
                throw new IssuedCardForCreationException("USER_NOT_FOUND", new Dictionary<string, string> { { "UserId", issuedCardForCreation.CardHolderId.ToString() } });
            }

            if (cardHolder.AccountID != accountId)
            {
                throw new IssuedCardForCreationException("INCORRECT_ACCOUNT_FOR_USER", new Dictionary<string, string> { { "UserId", issuedCardForCreation.CardHolderId.ToString() }, { "AccountId", accountId.ToString() } });
            }

            // Users whose mail ends with this fixed suffix are refused with
            // CARD_ISSUING_USER_WITH_NO_MAIL.
            if (cardHolder.Mail.EndsWith("@obsario.gen"))
            {
                throw new IssuedCardForCreationException("CARD_ISSUING_USER_WITH_NO_MAIL");
            }
        }

        private static void _ValidatePhysicalCard(IssuedCardForCreation issuedCardForCreation)
        {
            if (issuedCardForCreation.CardType != nameof(obsario.Model.CardType.Physical))
            {
                return;
            }

            // Every failure here shares the single ADDRESS_IS_REQUIRED_ERROR key, including a
            // street that is present but longer than MaxAddressLength.
            if (string.IsNullOrEmpty(issuedCardForCreation.AddressStreetName)||issuedCardForCreation.AddressStreetName.Length > MaxAddressLength ||
                string.IsNullOrEmpty(issuedCardForCreation.AddressCity)|| 
                string.IsNullOrEmpty(issuedCardForCreation.AddressZipCode))
            {
                throw new IssuedCardForCreationException("ADDRESS_IS_REQUIRED_ERROR");
            }
        }

        /// <summary>
        /// The tenant id comes from the connected user's account, not from the accountId passed to
        /// CreateCardForUserAsync; with no appManager it is null.
        /// </summary>
        private Guid? getAccountTenantId()
        {
            return appManager?.GetAccount(connectedUser.AccountID).GalratixID;
        }

        public async Task<IssuedCardDetail> GetCardDetailAsync(int id)
        {
            return await issuedCardProvider.GetCardDetailAsync(id);
        }

        /// <summary>
        /// A missing card, or one without an external id, throws IssuedCardException; the card's
        /// DeviseID picks the currency returned with the configuration.
        /// </summary>
        public async Task<IssuedCardConfigurationResult> GetCardConfigurationAsync(int cardId)
        {
            var issuedCardModel = await getIssuedCardAsync(cardId);
            var deviseModel = appManager.GetDevise(issuedCardModel.DeviseID);
            return IssuedCardConfigurationResult.FromModel(issuedCardModel, deviseModel);
        }

        public async Task<IssuedCardLimitsModel> GetCardLimitsAsync(int cardId)
        {
            return await issuedCardProvider.GetCardLimitsAsync(cardId); 
        }

        /// <summary>
        /// Rejects cards whose status is "Expired" or Closed, then pushes the configuration to the
        /// external issuer before touching the local model. If the issuer call throws, nothing is
        /// saved locally. The result is built from the model that UpdateIssuedCardAsync returns.
        /// </summary>
        public async Task<IssuedCardConfigurationResult> UpdateCardConfigurationAsync(IssuedCardConfigurationRequest configuration)
        {
            var card = await getIssuedCardAsync(configuration.CardId);
            if (card == null)
            {
                throw new IssuedCardException("CARD_NOT_FOUND");
            }
            if (card.Status == "Expired" || card.Status == nameof(IssuedCardStatus.Closed))
            {
                throw new IssuedCardException("CARD_INACTIVE_OR_EXPIRED");
            }

            var cardConfigurationInfo = CardConfigurationInfo.FromConfigurationRequest(card, configuration);

            await externalCardIssuerManager.UpdateCardConfigurationAsync(cardConfigurationInfo);

            var currency = appManager.GetDevise(card.DeviseID);
            card.UpdateIssuedCardConfiguration(card.CardType, currency.Sigle, card.Id, configuration);
            return IssuedCardConfigurationResult.FromModel(await issuedCardProvider.UpdateIssuedCardAsync(card), currency);
        }

        /// <summary>
        /// Moves a card to Suspended, Activated or Closed with the connected user recorded as admin
        /// actor. Each domain method returns whether the transition happened; when it returns
        /// false, neither the issuer nor the database is called. The stored detail is returned
        /// either way.
        /// </summary>
        public async Task<IssuedCardDetail> UpdateCardAsync(string status, int cardId)
        {
            var card = await getIssuedCardAsync(cardId);
            var isUpdated = false;
            switch (status)
            {
                case nameof(IssuedCardStatus.Suspended):
                    isUpdated = card.Suspend(ActorUpdateStatus.Admin(connectedUser.ID));
                    if (isUpdated)
                    {
                        await externalCardIssuerManager.SuspendCardAsync(card.CardExternalId);
                    }
                    break;
                case nameof(IssuedCardStatus.Activated):
                    isUpdated = card.Activate(ActorUpdateStatus.Admin(connectedUser.ID));
                    if (isUpdated)
                    {
                        await externalCardIssuerManager.ActivateCardAsync(card.CardExternalId);
                    }
                    break;
                case nameof(IssuedCardStatus.Closed):
                    // Closing through this path always records "EndOfLife" as the reason.
                    isUpdated = card.Close(ActorUpdateStatus.Admin(connectedUser.ID), "EndOfLife");
                    if (isUpdated)
                    {
                        await externalCardIssuerManager.CloseCardAsync(card.CardExternalId);
                    }
                    break;
                // Any other status string, including null, throws before any change is made.
                default:
                    throw new Exception("Wrong status");
            }

            if (isUpdated)
            {
                await issuedCardProvider.UpdateIssuedCardAsync(card);
            }

            // Reloads through the provider instead of mapping the in-memory card, so the caller
            // sees the stored state.
            return await issuedCardProvider.GetCardDetailAsync(cardId);
        }

        /// <summary>
        /// Cancels with the current UTC time. On the issuer side a cancellation is sent as a close.
        /// When Cancel returns false, nothing is sent or saved, and the current detail is returned.
        /// </summary>
        public async Task<IssuedCardDetail> CancelCardAsync(int cardId)
        {
            var card = await getIssuedCardAsync(cardId);
            if (card != null && card.Cancel(this.clockService.GetUtcNow(), ActorUpdateStatus.Admin(connectedUser.ID)))
            {
                await externalCardIssuerManager.CloseCardAsync(card.CardExternalId);
                await issuedCardProvider.UpdateIssuedCardAsync(card);
            }

            return await issuedCardProvider.GetCardDetailAsync(cardId);
        }

        /// <summary>
        /// Shared loader for the card operations. It loads through GetByIdWithPrivilegeAsync and
        /// throws CARD_NOT_FOUND or CARD_HAS_NO_EXTERNALID, so callers can assume a non-null card
        /// whose external id can be sent to the issuer.
        /// </summary>
        private async Task<IssuedCardModel> getIssuedCardAsync(int cardId)
        {
            var card = await issuedCardProvider.GetByIdWithPrivilegeAsync(cardId);
            if (card == null)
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
        /// A missing card throws CARD_NOT_FOUND here, whereas ProcessNewCardOrderReceivedAsync only
        /// logs it.
        /// </summary>
        public async Task<IssuedCardModel> GetIssuedCardByExternalIdAsync(string cardExternalId)
        {
            return await issuedCardProvider.GetByExternalIdAsync(cardExternalId) ?? throw new IssuedCardException("CARD_NOT_FOUND");
        }

        public bool HasActiveIssuedCard(int userId)
        {
            return issuedCardProvider.HasActiveCard(userId);
        }
    }
}
