/*
 * Keeps an issued card's LastTransaction at the latest ReceivedOn seen across created card
 * transactions, updating the card only when the value moves. Errors are traced and swallowed. An
 * obsarioException is logged with the card and balance account ids, and any other exception with
 * its message.
 */
using MediatR;
using System.Threading;
using System.Threading.Tasks;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.Transactions;
using obsario.Provider;
using obsario.Services;

namespace obsario.Manager.CardIssuing.IssuedCards
{
    public class UpdateLastTransactionCapturedEventHandler :
        IDomainEventHandler<CardTransactionCreatedDomainEvent>
    {
        private readonly IIssuedCardProvider issuedCardProvider;
        private readonly ICardIssuingTraceService traceService;

        public UpdateLastTransactionCapturedEventHandler(IIssuedCardProvider issuedCardProvider,
            ICardIssuingTraceService traceService)
        {
            this.issuedCardProvider = issuedCardProvider;
            this.traceService = traceService;
        }

        public async Task Handle(CardTransactionCreatedDomainEvent notification, CancellationToken cancellationToken)
        {
            try
            {
                var issuedCard = await this.issuedCardProvider.GetByIdAsync(notification.IssuedCardId);
                
                // && binds tighter than ||, so the card is updated when no date is stored yet, or
                // when ReceivedOn is set and later than the stored date. Example: with 10:00
                // stored, a 09:00 event leaves it unchanged, while an 11:00 event stores 11:00.
                // Events that arrive out of order therefore never move the date backwards.
                if(issuedCard.LastTransaction == null || notification.ReceivedOn != null &&
                   notification.ReceivedOn > issuedCard.LastTransaction)
                {
                    issuedCard.LastTransaction = notification.ReceivedOn;
                    await this.issuedCardProvider.UpdateIssuedCardAsync(issuedCard);
                }
            }
            catch (obsario.Exceptions.obsarioException e)
            {
                this.traceService.Error(
                    $"Error while handling CardTransactionCreatedDomainEvent with custom exception : cardId={notification?.IssuedCardId}, balanceAccountId={notification?.BalanceAccountId}",
                    e);
            }
            catch (System.Exception e)
            {
                this.traceService.Error(
                    "Error while handling CardTransactionCreatedDomainEvent : " + e.Message, e);
            }
        }
    }
}
