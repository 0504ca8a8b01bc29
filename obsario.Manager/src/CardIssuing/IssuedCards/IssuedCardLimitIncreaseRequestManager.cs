/*
 * Runs the life cycle of card limit increase requests on behalf of the connected user. A card
 * holder files a request with IncreaseLimitRequestAsync. A user with CanRaiseLimitAmountCards then
 * accepts it with ValidateIncreaseLimitRequestAsync or rejects it with
 * RefuseIncreaseLimitRequestAsync. Accepting raises the card's configuration limits, pushes them
 * to the external issuer, and persists both the card and the request. Filing and validating both
 * first apply a fixed cap of 100000 on every limit. The remaining methods forward listing,
 * counting and detail queries for managers and admins to the request provider.
 */
namespace obsario.Manager.CardIssuing.IssuedCards
{
    using obsario.Exceptions;
    using obsario.Model;
    using obsario.Model.Manager;
    using obsario.Model.Services;
    using obsario.Provider;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public class IssuedCardLimitIncreaseRequestManager : BaseManager, IIssuedCardLimitIncreaseRequestManager
    {
        private readonly IMyCardProvider myCardProvider;
        private readonly ConnectedUser connectedUser;
        private readonly IIssuedCardLimitIncreaseRequestProvider issuedCardLimitIncreaseRequestProvider;
        private readonly IClockService clockService;
        private readonly IExternalCardIssuerManager externalCardIssuerManager;
        private readonly IIssuedCardProvider issueCardProvider;

        public IssuedCardLimitIncreaseRequestManager(
            IMyCardProvider myCardProvider,
            ConnectedUser connectedUser,
            IIssuedCardLimitIncreaseRequestProvider issuedCardLimitIncreaseRequestProvider,
            IClockService clockService,
            IExternalCardIssuerManager externalCardIssuerManager,
            IIssuedCardProvider issueCardProvider)
        {
            this.myCardProvider = myCardProvider;
            this.connectedUser = connectedUser;
            this.issuedCardLimitIncreaseRequestProvider = issuedCardLimitIncreaseRequestProvider;
            this.clockService = clockService;
            this.externalCardIssuerManager = externalCardIssuerManager;
            this.issueCardProvider = issueCardProvider;
        }

        public async Task<IssuedCardLimitCurrentAndRequested> GetIssuedCardLimitsAndRequestedAsync(int increaseRequestId) =>
            await this.issuedCardLimitIncreaseRequestProvider.GetIssuedCardLimitsAndRequestedAsync(increaseRequestId);

        public async Task IncreaseLimitRequestAsync(IssuedCardLimitIncreaseRequestRequest increaseRequest)
        {
            // The cap is checked before the card is loaded, so an oversized request fails without
            // any lookup.
            _EnsureIncreaseRequestNotExceeded(increaseRequest);
            var issuedCard = await myCardProvider.GetNotBlockedIssuedCardAsync(increaseRequest.IssuedCardId);
            if (issuedCard == null)
                throw new obsarioException("CARD_NOT_FOUND");
            // Only the card's holder may file a request for it; anyone else gets an
            // UnauthorizedAccessException.
            if (issuedCard.CardHolderId != connectedUser.ID)
                throw new UnauthorizedAccessException();
            if (issuedCard.IssuedCardConfiguration.AllowChangeLimit != true)
                throw new InvalidOperationException($"issued card configuration {issuedCard.IssuedCardConfiguration.Id} not allow to change limit");
            // The request records the filer, the card's configuration, whether the card type is
            // exactly "VirtualUnique", and the current UTC time.
            var limitIncreaseRequestModel = IssuedCardLimitIncreaseRequestModel.Create(
                increaseRequest,
                connectedUser.ID,
                issuedCard.IssuedCardConfiguration,
                issuedCard.CardType == "VirtualUnique",
                clockService.GetUtcNow());
            await issuedCardLimitIncreaseRequestProvider.SaveAsync(limitIncreaseRequestModel);
        }

        public async Task ValidateIncreaseLimitRequestAsync(IssuedCardLimitIncreaseRequestRequest increaseRequest)
        {
            _EnsureIncreaseRequestNotExceeded(increaseRequest);

            IssuedCardModel issuedCard = await issueCardProvider.GetNotBlockedIssuedCardAsync(increaseRequest.IssuedCardId);

            if (issuedCard == null)
                throw new obsarioException("CARD_NOT_FOUND");

            // The validator needs the raise permission, and each requested limit must be at or
            // below the validator's own MaxLimitAmountCards. Example: with a maximum of 5000, a
            // daily limit of 5000 passes and 6000 throws, even though both are under the 100000
            // cap.
            if (connectedUser.CanRaiseLimitAmountCards != true
                || increaseRequest.DailyLimit > connectedUser.MaxLimitAmountCards
                || increaseRequest.WeeklyLimit > connectedUser.MaxLimitAmountCards
                || increaseRequest.MonthlyLimit > connectedUser.MaxLimitAmountCards
                || increaseRequest.PerTransactionLimit > connectedUser.MaxLimitAmountCards)
                throw new InvalidOperationException($"user {connectedUser.ID} is not allowed to validate increase request {increaseRequest.Id}");

            IssuedCardLimitIncreaseRequestModel issuedCardLimitRequest =
                await issuedCardLimitIncreaseRequestProvider.GetIssuedCardLimitIncreaseRequestAsync(increaseRequest.Id);

            // The stored request is validated with the submitted values, the current time and the
            // validator's ID before its limits are applied to the card.
            issuedCardLimitRequest.Validate(increaseRequest, clockService.GetUtcNow(), connectedUser.ID);
            issuedCard.IncreaseConfigurationLimit(issuedCardLimitRequest);

            CardConfigurationInfo cardConfiguration = CardConfigurationInfo.FromIssueCard(issuedCard);
            // The external issuer is updated before anything is stored locally. If that call
            // throws, neither the card nor the request is saved.
            await externalCardIssuerManager.UpdateCardConfigurationAsync(cardConfiguration);
            await issueCardProvider.UpdateIssuedCardAsync(issuedCard);
            await issuedCardLimitIncreaseRequestProvider.UpdateAsync(issuedCardLimitRequest);
        }

        public async Task RefuseIncreaseLimitRequestAsync(IssuedCardLimitIncreaseRequestRequest increaseRequest)
        {
            // Refusing only requires the card to exist unblocked and the user to hold the raise
            // permission. The cap and the per-user maximum are not checked, since the card's
            // limits are not changed here.
            if (await issueCardProvider.GetNotBlockedIssuedCardAsync(increaseRequest.IssuedCardId) == null)
                throw new obsarioException("CARD_NOT_FOUND");

            if (connectedUser.CanRaiseLimitAmountCards != true)
                throw new InvalidOperationException($"user {connectedUser.ID} is not allowed to refuse increase request {increaseRequest.Id}");

            IssuedCardLimitIncreaseRequestModel increaseCardLimitModel =
                await issuedCardLimitIncreaseRequestProvider.GetIssuedCardLimitIncreaseRequestAsync(increaseRequest.Id);

            increaseCardLimitModel.Refuse(increaseRequest, clockService.GetUtcNow(), connectedUser.ID);

            await issuedCardLimitIncreaseRequestProvider.UpdateAsync(increaseCardLimitModel);
        }

        /// <summary>
        /// The query methods pass the options straight to the provider; the manager and admin
        /// variants differ only in which provider method they call.
        /// </summary>
        public async Task<List<IssuedCardLimitIncreaseRequestItem>> GetIssuedCardLimitIncreaseRequestForManagerAsync(IssuedCardLimitIncreaseRequestOptions queryOptions) =>
            await issuedCardLimitIncreaseRequestProvider.GetIssuedCardLimitIncreaseRequestForManagerAsync(queryOptions);

        public async Task<int> GetIssuedCardLimitIncreaseRequestForManagerCountAsync(IssuedCardLimitIncreaseRequestOptions queryOptions) =>
            await issuedCardLimitIncreaseRequestProvider.GetIssuedCardLimitIncreaseRequestForManagerCountAsync(queryOptions);

        public async Task<List<IssuedCardLimitIncreaseRequestItem>> GetIssuedCardLimitIncreaseRequestForAdminAsync(IssuedCardLimitIncreaseRequestOptions queryOptions) =>
            await issuedCardLimitIncreaseRequestProvider.GetIssuedCardLimitIncreaseRequestForAdminAsync(queryOptions);

        public async Task<int> GetIssuedCardLimitIncreaseRequestForAdminCountAsync(IssuedCardLimitIncreaseRequestOptions queryOptions) =>
            await issuedCardLimitIncreaseRequestProvider.GetIssuedCardLimitIncreaseRequestForAdminCountAsync(queryOptions);

        /// <summary>
        /// Each of the four limits may be at most 100000. For example, a monthly limit of exactly
        /// 100000 passes, while 100000.01 throws an InvalidOperationException.
        /// </summary>
        private static void _EnsureIncreaseRequestNotExceeded(IssuedCardLimitIncreaseRequestRequest increaseRequest)
        {
            if (increaseRequest.MonthlyLimit > 100000m
                || increaseRequest.DailyLimit > 100000m
                || increaseRequest.WeeklyLimit > 100000m
                || increaseRequest.PerTransactionLimit > 100000m)
                throw new InvalidOperationException($"limit of increase request {increaseRequest.Id} exceeded");
        }
    }
}
