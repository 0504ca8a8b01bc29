/*
 * Sends the user a payment-received notification when a Bred card transaction is authorised. It
 * loads the transaction named by the event and stops early when the event's ShouldSend flag is
 * false, when the transaction is missing or when its amount is zero. The two data cases also log a
 * warning. Unlike the Adyen authorised handler, it does no balance-account threshold check before
 * notifying.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.Transactions;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;

namespace obsario.Manager.CardIssuing.CardTransactions
{
    public class BredNotifyUserWhenTransactionAuthorisedEventHandler :
        IDomainEventHandler<BredCardTransactionAuthorisedDomainEvent>
    {
        private readonly ICardTransactionProvider cardTransactionProvider;
        private readonly INotificationService notificationService;
        private readonly ICardIssuingTraceService traceService;
        public BredNotifyUserWhenTransactionAuthorisedEventHandler(ICardTransactionProvider cardTransactionProvider,
            INotificationService notificationService,
            ICardIssuingTraceService traceService)
        {
            this.cardTransactionProvider = cardTransactionProvider;
            this.notificationService = notificationService;
            this.traceService = traceService;
        }

        public async Task Handle(BredCardTransactionAuthorisedDomainEvent domainEvent,
            CancellationToken cancellationToken = default)
        {
            // When ShouldSend is false the handler returns silently, before any lookup or logging.
            if (!domainEvent.ShouldSend)
            {
                return;
            }

            // Uses the notification view of the transaction, the same object that is passed to
            // SendPaymentReceived below.
            var transaction =
                await cardTransactionProvider.GetCardTransactionForNotificationAsync(domainEvent.TransactionId);

            if (transaction is null)
            {
                traceService.Warning(
                    $"Transaction with id {domainEvent.TransactionId} not found for issued card with id {domainEvent.IssuedCardId}");
                return;
            }

            // Only an exact zero is rejected; a negative amount passes this check and is notified.
            if (transaction.Amount == 0)
            {
                traceService.Warning($"transaction {domainEvent.TransactionId} must have an amount greater than 0");
                return;
            }

            notificationService.SendPaymentReceived(transaction);
        }
    }
}
