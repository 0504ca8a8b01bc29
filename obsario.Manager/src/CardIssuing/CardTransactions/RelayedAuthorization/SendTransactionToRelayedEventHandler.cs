/*
 * Forwards a transaction that needs justification to the relayed-authorization service. This
 * happens only for Adyen events, on cards whose configuration limits unjustified payments. The
 * card and the transaction are loaded by id. A missing card, a missing transaction, or a
 * transaction already marked Justified or NoReceiptNeeded ends handling with a warning. A card
 * without the payment limit ends handling with no trace.
 */
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.Transactions;
using obsario.Model.Manager;
using obsario.Provider;
using obsario.Services;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace obsario.Manager.CardIssuing.CardTransactions.RelayedAuthorization
{
    public class SendTransactionToRelayedEventHandler : IDomainEventHandler<CardTransactionJustificationNeededDomainEvent>
    {
        readonly ICardTransactionProvider cardTransactionProvider;
        readonly ICardIssuingTraceService traceService;
        readonly IIssuedCardProvider issuedCardProvider;
        readonly IRelayedAuthorizationManager relayedAuthorizationManager;
        public SendTransactionToRelayedEventHandler(ICardTransactionProvider cardTransactionProvider,
                                                    ICardIssuingTraceService traceService,
                                                    IIssuedCardProvider issuedCardProvider,
                                                    IRelayedAuthorizationManager relayedAuthorizationManager)
        {
            this.cardTransactionProvider = cardTransactionProvider;
            this.traceService = traceService;
            this.issuedCardProvider = issuedCardProvider;
            this.relayedAuthorizationManager = relayedAuthorizationManager;
        }
        public async Task Handle(CardTransactionJustificationNeededDomainEvent domainEvent, CancellationToken cancellationToken)
        {
            if (!domainEvent.IsAdyen)
                return;
            var issuedCard = await issuedCardProvider.GetByIdAsync(domainEvent.IssuedCardId);
            if (issuedCard == null)
            {
                traceService.Warning($"issuedCard with id {domainEvent.IssuedCardId} not found");
                return;
            }
            var transaction = await cardTransactionProvider.GetByIdAsync(domainEvent.TransactionId);
            if (transaction == null)
            {
                traceService.Warning($"Transaction with id {domainEvent.TransactionId} not found for issued card with id {domainEvent.IssuedCardId}");
                return;
            }
            // Only these two exact strings stop the forward. Any other status continues to the
            // limit check, including null or a differently cased value.
            if (transaction.JustificationStatus == "Justified"
                || transaction.JustificationStatus == "NoReceiptNeeded")
            {
                traceService.Warning($"Transaction with id {domainEvent.TransactionId} has not a valid justification status");
                return;
            }
            // Any value other than exactly true returns without a warning, including null if the
            // flag is nullable.
            if (issuedCard.IssuedCardConfiguration.IsUnjustifiedPaymentLimited != true)
                return;
            // The relayed service identifies the card by its external id, not by the internal
            // IssuedCardId.
            await relayedAuthorizationManager.SendTransactionToRelayedAsync(transaction, issuedCard.CardExternalId);
        }
    }
}
