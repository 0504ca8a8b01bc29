/*
 * Marks a card holder as having pro payment when an issued card is created, for both the specific
 * and the generic creation events. Both Handle methods go through one shared path that reloads the
 * card by id, then loads its holder and sets GotProPayment. The user is saved only when that flag
 * changes. A missing card or user is traced as an error and the event is dropped, with no
 * exception raised for it.
 */
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using System.Threading;
using System.Threading.Tasks;
using obsario.Provider;
using obsario.Services;
using obsario.Model.DomainEvents;

namespace obsario.Manager.Users
{
    public sealed class UpdatePaymentProOnIssuedCardCreatedEventHandler :
        IDomainEventHandler<IssuedCardCreatedDomainEvent>,
        IDomainEventHandler<IssuedCardGenericCreatedDomainEvent>
    {
        private readonly IIssuedCardProvider issuedCardProvider;
        private readonly ICardIssuingTraceService traceService;
        private readonly IUserManager userManager;

        public UpdatePaymentProOnIssuedCardCreatedEventHandler(
            IIssuedCardProvider issuedCardProvider,
            ICardIssuingTraceService traceService,
            IUserManager userManager)
        {
            this.issuedCardProvider = issuedCardProvider;
            this.traceService = traceService;
            this.userManager = userManager;
        }

        public async Task Handle(IssuedCardCreatedDomainEvent notification, CancellationToken cancellationToken)
        {
            // The two handlers differ only in the event name, which is used solely in the error
            // trace.
            await handleEvent(notification.CardId, notification.CardHolderId, nameof(IssuedCardCreatedDomainEvent));
        }

        public async Task Handle(IssuedCardGenericCreatedDomainEvent notification, CancellationToken cancellationToken)
        {
            await handleEvent(notification.CardId, notification.CardHolderId, nameof(IssuedCardGenericCreatedDomainEvent));
        }

        private async Task updateGotProPaymentForUser(int cardHolderId)
        {
            var user = userManager.GetUser(cardHolderId);
            if (user == null)
            {
                traceService.Error($"Error while handling {nameof(UpdatePaymentProOnIssuedCardCreatedEventHandler)} : update GotProPayment can't find user with id ${cardHolderId}");
                return;
            }

            // An already-set flag returns without saving, so repeated events cause no extra
            // writes.
            if (user.GotProPayment)
            {
                return;
            }

            user.GotProPayment = true;

            await userManager.Save(user);
        }

        private async Task handleEvent(int cardId, int cardHolderId, string eventName)
        {
            var issuedCard = await issuedCardProvider.GetByIdAsync(cardId);

            if (issuedCard == null)
            {
                traceService.Error($"Error while handling {eventName} : can't find IssuedCard with id ${cardId}");
                return;
            }

            // The holder id comes from the stored card record rather than from the event.
            await updateGotProPaymentForUser(issuedCard.CardHolderId);
        }
    }
}
