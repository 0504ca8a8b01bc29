/*
 * On a justification-done event for Adyen, removes the transaction from the card's
 * relayed-authorisation list. It loads the issued card and then the transaction, and logs a
 * warning and stops when either is missing. It does nothing when the card's configuration does not
 * limit unjustified payments. It also warns and stops when the transaction's justification status
 * is still NotJustified or NoExpense. Only then does it call the relayed authorisation manager
 * with the card's external id.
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
    public class RemoveRelayedTransactionWhenJustificationDoneHandler :
        IDomainEventHandler<CardTransactionJustificationDoneDomainEvent>
    {
        private readonly ICardTransactionProvider cardTransactionProvider;
        private readonly ICardIssuingTraceService traceService;
        private readonly IIssuedCardProvider issuedCardProvider;
        private readonly IRelayedAuthorizationManager relayedAuthorizationManager;

        public RemoveRelayedTransactionWhenJustificationDoneHandler(ICardTransactionProvider cardTransactionProvider,
            ICardIssuingTraceService traceService, IIssuedCardProvider issuedCardProvider,
            IRelayedAuthorizationManager relayedAuthorizationManager)
        {
            this.cardTransactionProvider = cardTransactionProvider;
            this.traceService = traceService;
            this.issuedCardProvider = issuedCardProvider;
            this.relayedAuthorizationManager = relayedAuthorizationManager;
        }

        public async Task Handle(CardTransactionJustificationDoneDomainEvent domainEvent,
            CancellationToken cancellationToken)
        {
            if(!domainEvent.IsAdyen)
            {
                return;
            }
            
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

            // A null IsUnjustifiedPaymentLimited counts as not limited. That case returns
            // silently, after both lookups have already run.
            if (!issuedCard.IssuedCardConfiguration.IsUnjustifiedPaymentLimited.GetValueOrDefault())
            {
                return;
            }
            // Any status other than these two strings goes on to removal.
            if (cardTransaction.JustificationStatus == "NotJustified" ||
                cardTransaction.JustificationStatus == "NoExpense")
            {
                traceService.Warning($"Transaction with id {domainEvent.TransactionId} has not a valid justification status");
                return;
            }

            await relayedAuthorizationManager.RemoveTransactionFromRelayedAsync(cardTransaction, issuedCard.CardExternalId);
        }
    }
}
