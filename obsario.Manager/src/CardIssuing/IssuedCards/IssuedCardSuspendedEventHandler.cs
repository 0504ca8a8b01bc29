/*
 * Routes a card suspension event to the suspension manager method matching the event's origin:
 * admin, cardholder or scheduler webhook. Admin suspensions pass only the card id, while the other
 * two origins also pass the balance account id. Exceptions are traced instead of thrown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Model.Manager;
using obsario.Model.Models;
using obsario.Services;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public sealed class IssuedCardSuspendedEventHandler : IDomainEventHandler<IssuedCardSuspendedDomainEvent>
    {
        private readonly IIssuedCardSuspendedManager issuedCardSuspendedManager;
        private readonly ICardIssuingTraceService traceService;

        public IssuedCardSuspendedEventHandler(IIssuedCardSuspendedManager issuedCardSuspendedManager,
                                                 ICardIssuingTraceService traceService)
        {
            this.issuedCardSuspendedManager = issuedCardSuspendedManager;
            this.traceService = traceService;
        }

        public async Task Handle(IssuedCardSuspendedDomainEvent notification, CancellationToken cancellationToken)
        {
            try
            {
                // There is no default branch, so an origin value without a case sends nothing.
                switch (notification.Origin)
                {
                    case IssuedCardEventOriginType.Admin:
                        await issuedCardSuspendedManager.SendCardSuspendedByAdmin(notification.CardId);
                        break;
                    case IssuedCardEventOriginType.CardHolder:
                        await issuedCardSuspendedManager.SendCardSuspendedByCardHolder(notification.CardId, notification.BalanceAccountId);
                        break;
                    case IssuedCardEventOriginType.ScheduerWebhook:
                        await issuedCardSuspendedManager.SendCardSuspendedByWebhook(notification.CardId, notification.BalanceAccountId);
                        break;
                }
            }
            catch (Exception e)
            {
                traceService.Error($"Error while handling IssuedCardSuspendDomainEvent : {e.Message}", e);
            }
        }
    }
}
