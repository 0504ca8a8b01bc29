/*
 * Notifies a card holder's manager that the holder asked for higher card limits. Handle loads the
 * non-blocked card, checks that its configuration allows limit changes, and looks up the holder
 * and then the holder's manager. The manager must have CanRaiseLimitAmountCards. It then resolves
 * the card's currency, builds the audit of current and requested limits, and sends it with the
 * card's last four digits and the holder's comment. A missing manager or permission ends with a
 * warning only. Every exception, including the ones thrown here, is caught and traced.
 */
using MediatR;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public sealed class IssuedCardLimitIncreaseRequestEventHandler : IDomainEventHandler<IssuedCardLimitIncreaseRequestDomainEvent>
    {
        private readonly INotificationService notificationService;
        private readonly ICardIssuingTraceService traceService;
        private readonly IMyCardProvider myCardProvider;
        private readonly IUserProvider userProvider;
        private readonly IAppManager appManager;

        public IssuedCardLimitIncreaseRequestEventHandler(
            IAppManager appManager,
            ICardIssuingTraceService traceService,
            INotificationService notificationService,
            IUserProvider userProvider,
            IMyCardProvider myCardProvider)
        {
            this.traceService = traceService;
            this.notificationService = notificationService;
            this.userProvider = userProvider;
            this.myCardProvider = myCardProvider;
            this.appManager = appManager;
        }

        public async Task Handle(IssuedCardLimitIncreaseRequestDomainEvent notification, CancellationToken cancellationToken)
        {
            try
            {
                IssuedCardModel issuedCard = await myCardProvider.GetNotBlockedIssuedCardAsync(
                    notification.IssuedCardLimitsIncreaseRequest.IssuedCardId);
                if (issuedCard == null)
                    throw new obsarioException("CARD_NOT_FOUND");
                // Comparing with `!= true` treats a null AllowChangeLimit as not allowed.
                if (issuedCard.IssuedCardConfiguration.AllowChangeLimit != true)
                    throw new InvalidOperationException($"issued card configuration {issuedCard.IssuedCardConfiguration.Id} not allow to change limit");
                UserModel user = userProvider.GetUser(notification.IssuedCardLimitsIncreaseRequest.CardHolderID, false);
                // No notification is sent when the holder has no manager.
                if (user.ManagerID == null)
                {
                    traceService.Warning($"No manager found for cardHolder {user.ID} while handling IssuedCardLimitIncreaseRequestDomainEvent");
                    return;
                }
                UserModel manager = userProvider.GetUser(user.ManagerID.Value, false);
                // As with AllowChangeLimit, a null permission flag counts as not allowed.
                if (manager.CanRaiseLimitAmountCards != true)
                {
                    traceService.Warning($"Manager {manager.ID} can't raise limit while handling IssuedCardLimitIncreaseRequestDomainEvent");
                    return;
                }
                DeviseModel devise = appManager.GetDevise(issuedCard.DeviseID, false);
                var audit = IssuedCardsHelper.GetCurrentAndRequestedOrValidatedLimits(appManager, notification.IssuedCardLimitsIncreaseRequest, devise.Sigle);
                notificationService.SendIssuedCardIncreaseLimitRequest(manager, user, issuedCard.LastFour, audit, notification.IssuedCardLimitsIncreaseRequest.Comment);
            }
            catch (Exception ex)
            {
                // Nothing is rethrown, so a missing card or a failed notification shows up only in
                // the trace.
                traceService.Error("Error while handling IssuedCardLimitIncreaseRequestDomainEvent : " + ex.Message, ex);
            }
        }
    }
}
