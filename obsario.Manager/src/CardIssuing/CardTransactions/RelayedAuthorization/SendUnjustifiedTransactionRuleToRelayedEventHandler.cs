/*
 * Keeps the relayed-authorization service in step with a card's configuration each time that
 * configuration changes. When unjustified payments are limited, it sends the card's rules and
 * then, if there are any, the transactions still to be justified. Otherwise it sends an empty rule
 * list and removes all of the card's transactions from the service. Any exception is caught and
 * traced, so a failure partway leaves the earlier sends in place and does not reach the caller.
 */
using obsario.Model;
using obsario.Model.DomainEvents;
using obsario.Model.DomainEvents.CardIssuing.IssuedCard;
using obsario.Model.Manager;
using obsario.Provider;
using obsario.Services;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace obsario.Manager.CardIssuing.CardTransactions.RelayedAuthorization
{
    public class SendUnjustifiedTransactionRuleToRelayedEventHandler : IDomainEventHandler<IssuedCardConfigurationUpdatedDomainEvent>
    {
        readonly ICardIssuingTraceService traceService;
        readonly IIssuedCardProvider issuedCardProvider;
        readonly IRelayedAuthorizationManager relayedAuthorizationManager;
        readonly ICardTransactionProvider cardTransactionProvider;

        public SendUnjustifiedTransactionRuleToRelayedEventHandler(ICardIssuingTraceService traceService,
                                                    IIssuedCardProvider issuedCardProvider,
                                                    IRelayedAuthorizationManager relayedAuthorizationManager,
                                                    ICardTransactionProvider cardTransactionProvider )
        {
            this.traceService = traceService;
            this.issuedCardProvider = issuedCardProvider;
            this.relayedAuthorizationManager = relayedAuthorizationManager;
            this.cardTransactionProvider = cardTransactionProvider;
        }
        public async Task Handle(IssuedCardConfigurationUpdatedDomainEvent configuration, CancellationToken cancellationToken)
        {
            try
            {
                var issuedCard = await issuedCardProvider.GetByIdAsync(configuration.IssuedCardId);
                if (issuedCard == null)
                {
                    traceService.Warning($"issuedCard with id {configuration.IssuedCardId} not found");
                    return;
                }
                // When limiting is not exactly true, an empty list is sent instead of the card's
                // stored rules, so the rule send runs in both cases.
                var rules = issuedCard.IssuedCardConfiguration.IsUnjustifiedPaymentLimited == true
                            ? issuedCard.IssuedCardConfiguration.IssuedCardUnjustifiedTransactionRules
                            : new System.Collections.Generic.List<IssuedCardUnjustifiedTransactionRuleModel>();
                await relayedAuthorizationManager.SendRulesToRelayedAsync(rules, issuedCard.CardExternalId);
                traceService.Debug("Rules for "+ issuedCard.CardExternalId + " sent to relayed auth");
                if (issuedCard.IssuedCardConfiguration.IsUnjustifiedPaymentLimited == true)
                {
                    var transactions = await cardTransactionProvider.GetCardTransactionsToJustifiedByIssuedCardIdAsync(configuration.IssuedCardId);
                    // The transaction send is skipped when the query returns no transactions; the
                    // rules have already been sent at this point.
                    if (transactions.Count > 0)
                    {
                        await relayedAuthorizationManager.SendTransactionsToRelayedAsync(transactions, issuedCard.CardExternalId);
                    }
                }
                else
                {
                    // Removal is keyed by the card's external id, the same key used for the rule
                    // send above.
                    await relayedAuthorizationManager.RemoveAllTransactionsByPaymentInstrumentIdFromRelayedAsync(issuedCard.CardExternalId);
                    traceService.Debug("All Tranasaction for " + issuedCard.CardExternalId + " removed from relayed auth");
                }
            }
            catch (Exception e)
            {
                // The exception is not rethrown: the handler completes normally and this trace is
                // its only record.
                traceService.Error("Error while handling SendUnjustifiedTransactionRuleToRelayedEventHandler",e);
            }
        }
    }
}
