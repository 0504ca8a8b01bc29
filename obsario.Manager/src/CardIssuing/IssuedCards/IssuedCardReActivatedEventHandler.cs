/*
 * Sends notifications when an issued card is re-activated, choosing recipients by who re-activated
 * it. A re-activation flagged as done by the cardholder alerts the balance account's users who
 * hold CanManageIssuedCards. Otherwise the cardholder is told, together with the user recorded as
 * having changed the status. Any exception is traced and swallowed, so a notification failure does
 * not reach whoever published the event.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public sealed class IssuedCardReActivatedEventHandler : IDomainEventHandler<IssuedCardReActivatedDomainEvent>
    {
        private readonly IIssuedCardProvider issuedCardProvider;
        private readonly IUserProvider userProvider;
        private readonly ICardIssuingTraceService traceService;
        private readonly IBalanceAccountProvider balanceAccountProvider;
        private readonly INotificationService notificationService;

        public IssuedCardReActivatedEventHandler(IIssuedCardProvider issuedCardProvider,
                                                 IUserProvider userProvider,
                                                 ICardIssuingTraceService traceService,
                                                 IBalanceAccountProvider balanceAccountProvider,
                                                 INotificationService notificationService)
        {
            this.issuedCardProvider = issuedCardProvider;
            this.userProvider = userProvider;
            this.traceService = traceService;
            this.balanceAccountProvider = balanceAccountProvider;
            this.notificationService = notificationService;
        }

        public async Task Handle(IssuedCardReActivatedDomainEvent notification, CancellationToken cancellationToken)
        {
            try
            {
                var issuedCard = await issuedCardProvider.GetByIdAsync(notification.CardId);
                var cardHolder = userProvider.GetUser(issuedCard.CardHolderId);

                // The event flag decides the branch, and this branch returns so the
                // cardholder-side message below is not also sent.
                if (notification.ByCardHolder)
                {
                    var balanceAccount = await balanceAccountProvider.GetByIdAsync(notification.BalanceAccountId);
                    var users = await balanceAccountProvider.RetrieveNotificationRecipientsAsync(balanceAccount, nameof(Privilege.CanManageIssuedCards));
                    foreach (var user in users)
                    {
                        notificationService.SendCardReActivatedByUser(user, cardHolder, issuedCard.LastFour);
                    }

                    return;
                }

                // The card's own record is checked as well: if it says the cardholder made the
                // change, no message is sent at all.
                var isModifiedByCardHolder = issuedCard.IsModifiedByCardHolder();
                if (!isModifiedByCardHolder)
                {
                    // Stays null when no modifier id is stored on the card, and the message is
                    // still sent with a null modifier.
                    UserModel? statusModifiedById = null;
                    if (issuedCard.StatusModifiedById != null)
                    {
                        statusModifiedById = this.userProvider.GetUser(issuedCard.StatusModifiedById.Value);
                    }

                    notificationService.SendCardReActivatedByAdmin(cardHolder, statusModifiedById, issuedCard.LastFour);
                }
            }
            catch (Exception e)
            {
                traceService.Error($"Error while handling {nameof(IssuedCardReActivatedDomainEvent)} : {e.Message}", e);
            }
        }
    }
}
