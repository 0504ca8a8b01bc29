/*
 * Sends the wallet onboarding notification to a card's holder once the card is activated, but only
 * for cards whose type is exactly "Virtual". A card id that resolves to no card is traced as an
 * error; every other skipped case returns silently.
 */
using MediatR;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;

using System.Threading;
using System.Threading.Tasks;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public sealed class IssuedCardVirtualActivatedEventHandler:
        IDomainEventHandler<IssuedCardActivatedDomainEvent>
    {
        private readonly IIssuedCardProvider issuedCardProvider;
        private readonly INotificationService notificationService;
        private readonly IUserProvider userProvider;
        private readonly ICardIssuingTraceService traceService;

        public IssuedCardVirtualActivatedEventHandler(IIssuedCardProvider issuedCardProvider, INotificationService notificationService, IUserProvider userProvider, ICardIssuingTraceService traceService)
        {
            this.issuedCardProvider = issuedCardProvider;
            this.notificationService = notificationService;
            this.userProvider = userProvider;
            this.traceService = traceService;
        }
        
        public async Task Handle(IssuedCardActivatedDomainEvent notification, CancellationToken cancellationToken)
        {
            var card = await this.issuedCardProvider.GetByIdAsync(notification.CardId);
            if (card == null)
            {
                this.traceService.Error(
                    $"IssuedCardVirtualActivatedEventHandler: IssuedCard with id {notification.CardId} not found");
                return;
            }

            // Exact string comparison, so a "VirtualUnique" card, or any other type, gets no
            // onboarding message.
            if (card.CardType != "Virtual")
            {
                return ;
            }

            var cardHolder = this.userProvider.GetUser(card.CardHolderId, false);
            // A missing holder ends the handler without a trace, unlike a missing card.
            if (cardHolder == null)
            {
                return ;
            }
            this.notificationService.SendVirtualCardWalletOnboarding(cardHolder, card);
        }
    }
}
