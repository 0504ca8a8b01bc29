/*
 * Notifies people when a card limit increase request is refused. The card must be found as not
 * blocked and must allow limit changes; otherwise an exception is raised and, like any other
 * failure, only traced by the catch block. The cardholder is told first. Then each user with
 * CanAccessIssuedCards on the card's balance account, plus the cardholder's manager, receives the
 * admin message naming the connected user as the refuser.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public sealed class IssuedCardRefusedEventHandler : IDomainEventHandler<IssuedCardLimitIncreaseRequestRefusedDomainEvent>
    {
        private readonly INotificationService notificationService;
        private readonly ICardIssuingTraceService traceService;
        private readonly IIssuedCardProvider issuedCardProvider;
        private readonly IUserProvider userProvider;
        private readonly IBalanceAccountProvider balanceAccountProvider;
        private readonly ConnectedUser connectedUser;

        public IssuedCardRefusedEventHandler(
            ICardIssuingTraceService traceService,
            INotificationService notificationService,
            IUserProvider userProvider,
            IIssuedCardProvider issuedCardProvider,
            ConnectedUser connectedUser,
            IBalanceAccountProvider balanceAccountProvider
        )
        {
            this.traceService = traceService;
            this.notificationService = notificationService;
            this.userProvider = userProvider;
            this.issuedCardProvider = issuedCardProvider;
            this.connectedUser = connectedUser;
            this.balanceAccountProvider = balanceAccountProvider;
        }

        public async Task Handle(IssuedCardLimitIncreaseRequestRefusedDomainEvent notification, CancellationToken cancellationToken)
        {
            try
            {
                var card = await issuedCardProvider.GetNotBlockedIssuedCardAsync(notification.IssuedCardId);
                if (card == null)
                {
                    throw new obsarioException("CARD_NOT_FOUND");
                }

                // AllowChangeLimit is compared with true, so null counts as not allowed.
                if (card.IssuedCardConfiguration.AllowChangeLimit != true)
                {
                    throw new InvalidOperationException($"issued card configuration {card.IssuedCardConfiguration.Id} not allow to change limit");
                }

                var cardHolder = userProvider.GetUser(notification.CardHolderID);
                // Sent before the recipient lookup, so a later failure still leaves the cardholder
                // notified.
                notificationService.SendIssuedCardIncreaseLimitRequestRefusedForCardHolder(cardHolder, this.connectedUser, notification.RefusedComment);

                var balanceAccount = await balanceAccountProvider.GetByIdAsync(card.BalanceAccountId);
                var recipients = await balanceAccountProvider.RetrieveNotificationRecipientsAsync(balanceAccount, nameof(Privilege.CanAccessIssuedCards));

                // The manager is added only when set, different from the refusing user and not
                // already a recipient. For example, with manager 12, refuser 5 and recipients {5,
                // 9}, user 12 is added; with refuser 12, nobody is added.
                if (cardHolder.ManagerID.HasValue && cardHolder.ManagerID != this.connectedUser.ID)
                {
                    if (recipients.All(r => r.ID != cardHolder.ManagerID))
                    {
                        var manager = userProvider.GetUser((int)cardHolder.ManagerID);
                        recipients.Add(manager);
                    }
                }

                foreach (var user in recipients)
                {
                    notificationService.SendIssuedCardIncreaseLimitRequestRefusedForAdmin(user, cardHolder, this.connectedUser, notification.RefusedComment);
                }
            }
            catch (Exception e)
            {
                traceService.Error($"Error while handling {nameof(IssuedCardLimitIncreaseRequestRefusedDomainEvent)} : {e.Message}", e);
            }
        }
    }
}
