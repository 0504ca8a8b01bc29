/*
 * On a no-receipt-needed event, removes the transaction from the card's relayed-authorisation
 * list. It loads the issued card and the transaction, and logs a warning and stops when either is
 * missing or when the stored status is not NoReceiptNeeded. Unlike the justification-done handler,
 * it does not filter on an Adyen flag. It also does not check whether the card limits unjustified
 * payments before removing.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.Transactions;
using obsario.Model.Manager;
using obsario.Provider;
using obsario.Services;

namespace obsario.Manager.CardIssuing.CardTransactions.RelayedAuthorization
{
    public class RemoveRelayedTransactionWhenNoReceiptNeededHandler :
        IDomainEventHandler<CardTransactionNoReceiptNeededDomainEvent>
    {
        private readonly ICardTransactionProvider cardTransactionProvider;
        private readonly ICardIssuingTraceService traceService;
        private readonly IIssuedCardProvider issuedCardProvider;
        private readonly IRelayedAuthorizationManager relayedAuthorizationManager;

        public RemoveRelayedTransactionWhenNoReceiptNeededHandler(ICardTransactionProvider cardTransactionProvider,
            ICardIssuingTraceService traceService, IIssuedCardProvider issuedCardProvider,
            IRelayedAuthorizationManager relayedAuthorizationManager)
        {
            this.cardTransactionProvider = cardTransactionProvider;
            this.traceService = traceService;
            this.issuedCardProvider = issuedCardProvider;
            this.relayedAuthorizationManager = relayedAuthorizationManager;
        }

        public async Task Handle(CardTransactionNoReceiptNeededDomainEvent domainEvent,
            CancellationToken cancellationToken)
        {
            var issuedCard = await issuedCardProvider.GetByIdAsync(domainEvent.IssuedCardId);
            if (issuedCard is null)
            {
                traceService.Warning(
                    $"issuedCard with id {domainEvent.IssuedCardId} not found");
                return;
            }

            var cardTransaction =
                await cardTransactionProvider.GetByIdAsync(domainEvent.TransactionId);
            if (cardTransaction is null)
            {
                traceService.Warning(
                    $"Transaction with id {domainEvent.TransactionId} not found for issued card with id {domainEvent.IssuedCardId}");
                return;
            }

            // The status is read from the freshly loaded transaction, so removal happens only if
            // the stored state says NoReceiptNeeded when the event is handled.
            if (cardTransaction.JustificationStatus != "NoReceiptNeeded")
            {
                traceService.Warning(
                    $"Transaction with id {domainEvent.TransactionId} has not a valid justification status (NoReceiptNeeded)");
                return;
            }

            // Passes the card's external id, not its internal IssuedCardId.
            await relayedAuthorizationManager.RemoveTransactionFromRelayedAsync(cardTransaction, issuedCard.CardExternalId);
        }
    }
}
