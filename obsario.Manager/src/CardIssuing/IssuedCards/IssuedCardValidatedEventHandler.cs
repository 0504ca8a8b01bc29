/*
 * Reacts to a validated limit-increase request on an issued card by notifying the card holder,
 * then the people who manage cards on the card's balance account. The card is checked first: the
 * not-blocked lookup must return it and its configuration must allow limit changes. The current
 * and requested or validated limits are then formatted with the card currency's Sigle and sent to
 * each recipient. All work runs inside one try block whose catch only traces the error, so a
 * failure is never rethrown to the event dispatcher, and notifications sent before it stay sent.
 */
using MediatR;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Model.Services;
using obsario.Provider;

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using obsario.Exceptions;
using obsario.Services;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public sealed class IssuedCardValidatedEventHandler :
        IDomainEventHandler<IssuedCardLimitIncreaseRequestValidatedDomainEvent>
    {
        private readonly INotificationService notificationService;
        private readonly ICardIssuingTraceService traceService;
        private readonly IIssuedCardProvider issuedCardProvider;
        private readonly IUserProvider userProvider;
        private readonly IAppManager appManager;
        private readonly IBalanceAccountProvider balanceAccountProvider;
        private readonly ConnectedUser connectedUser;

        public IssuedCardValidatedEventHandler(
            IAppManager appManager,
            ICardIssuingTraceService traceService,
            INotificationService notificationService,
            IUserProvider userProvider,
            IIssuedCardProvider issuedCardProvider,
            ConnectedUser connectedUser,
            IBalanceAccountProvider balanceAccountProvider)
        {
            this.traceService = traceService;
            this.notificationService = notificationService;
            this.userProvider = userProvider;
            this.issuedCardProvider = issuedCardProvider;
            this.appManager = appManager;
            this.connectedUser = connectedUser;
            this.balanceAccountProvider = balanceAccountProvider;
        }

        public async Task Handle(IssuedCardLimitIncreaseRequestValidatedDomainEvent notification,
            CancellationToken cancellationToken)
        {
            try
            {
                var issuedCard =
                    await this.issuedCardProvider.GetNotBlockedIssuedCardAsync(
                        notification.IssuedCardLimitsIncreaseRequest.IssuedCardId);
                if (issuedCard == null)
                {
                    throw new obsarioException("CARD_NOT_FOUND");
                }

                // A null AllowChangeLimit counts as false, so only an explicit true lets the
                // handler continue.
                if (!issuedCard.IssuedCardConfiguration.AllowChangeLimit.GetValueOrDefault())
                {
                    throw new InvalidOperationException(
                        $"issued card configuration {issuedCard.IssuedCardConfiguration.Id} not allow to change limit");
                }

                var cardHolder =
                    this.userProvider.GetUser(notification.IssuedCardLimitsIncreaseRequest.CardHolderID,
                        false);
                var cardCurrency = this.appManager.GetDevise(issuedCard.DeviseID);
                // Computed once and reused for the holder and every admin message, so all
                // recipients see the same figures.
                var DiffValues = IssuedCardsHelper.GetCurrentAndRequestedOrValidatedLimits(this.appManager,
                    notification.IssuedCardLimitsIncreaseRequest, cardCurrency.Sigle);

                // The holder is notified before the recipient list is built, so a failure in the
                // balance account lookups below does not stop this message.
                this.notificationService.SendIssuedCardIncreaseLimitRequestValidatedForCardHolder(cardHolder,
                    this.connectedUser, DiffValues, notification.IssuedCardLimitsIncreaseRequest.HasBeenModified);

                var balanceAccount =
                    await this.balanceAccountProvider.GetByIdAsync(issuedCard.BalanceAccountId);
                var notificationRecipients = await this.balanceAccountProvider
                    .RetrieveNotificationRecipientsAsync(balanceAccount, "CanManageIssuedCards");

                // The holder's manager is added when a manager is set, is not the connected user
                // and is not already a recipient. Example: ManagerID 42, connected user 7 and
                // recipients {3, 5} means 42 is added. If the connected user is 42, or 42 is
                // already in the list, nothing is added.
                if (cardHolder.ManagerID != null && (cardHolder.ManagerID != this.connectedUser.ID &&
                                                     !notificationRecipients.Any(r => r.ID == cardHolder.ManagerID.Value)))
                {
                    notificationRecipients.Add(this.userProvider.GetUser(cardHolder.ManagerID.Value, false));
                }

                foreach (var recipient in notificationRecipients)
                {
                    this.notificationService.SendIssuedCardIncreaseLimitRequestValidatedForAdmin(recipient, cardHolder,
                        this.connectedUser, DiffValues, notification.IssuedCardLimitsIncreaseRequest.HasBeenModified);
                }
            }
            catch (System.Exception e)
            {
                this.traceService.Error(
                    "Error while handling IssuedCardLimitIncreaseRequestValidatedDomainEvent : " + e.Message, e);
            }
        }
    }
}
