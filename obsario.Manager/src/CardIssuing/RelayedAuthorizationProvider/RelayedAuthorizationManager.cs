/*
 * Forwards issued-card transactions and unjustified-transaction rules for a payment instrument to
 * the relayed authorization service through its HTTP client. Each public method builds one
 * contract request, sends it, and swallows any exception after tracing it. Callers therefore never
 * see a failure and cannot tell whether the remote call succeeded. Requests that carry a reference
 * account use the connected user's account id, or Guid.Empty when it is unset.
 */
using System;
using System.Collections.Generic;
using obsario.Exceptions;
using obsario.Model;
using obsario.Model.Manager;
using obsario.Model.Services;
using obsario.Provider;
using obsario.Services;
using obsario.SharedConfiguration;
using System.Threading.Tasks;
using RelayedAuthorizationContracts = global::OBSARIO.RelayedAuthorization.Contracts;
using System.Linq;

namespace obsario.Manager.CardIssuing.RelayedAuthorizationProvider
{
    public class RelayedAuthorizationManager : BaseManager, IRelayedAuthorizationManager
    {
        private readonly IRelayedAuthorizationHttpClient relayedAuthorizationHttp;
        private readonly ICardIssuingTraceService traceService;
        private readonly IAppManager appManager;
        private readonly IGlobalSettings globalSettings;
        private readonly IClockService clockService;
        private readonly IIssuedCardUnjustifiedTransactionRuleAlertProvider issuedCardUnjustifiedTransactionRuleAlertProvider;
        private readonly ConnectedUser connectedUser;

        public RelayedAuthorizationManager(IRelayedAuthorizationHttpClient relayedAuthorizationHttpClient,
            ICardIssuingTraceService cardIssuingTraceService,
            IAppManager appManager, IGlobalSettingsService globalSettingsService, IClockService clockService,
            IIssuedCardUnjustifiedTransactionRuleAlertProvider issuedCardUnjustifiedTransactionRuleAlertProvider,
            ConnectedUser connectedUser)
        {
            this.relayedAuthorizationHttp = relayedAuthorizationHttpClient;
            this.traceService = cardIssuingTraceService;
            this.appManager = appManager;
            // The settings value is read once, at construction, and kept for the manager's
            // lifetime.
            this.globalSettings = globalSettingsService.Value;
            this.clockService = clockService;
            this.issuedCardUnjustifiedTransactionRuleAlertProvider = issuedCardUnjustifiedTransactionRuleAlertProvider;
            this.connectedUser = connectedUser;
        }

        /// <summary>
        /// Sends one transaction. Its creation date goes through ToUniversalTime, so a Local or
        /// Unspecified date is shifted from local time to UTC, and a date already marked Utc is
        /// unchanged.
        /// </summary>
        public async Task SendTransactionToRelayedAsync(CardTransactionModel cardTransaction, string paymentInstrumentId)
        {
            try
            {
                RelayedAuthorizationContracts.PaymentInstrumentTransactionRequest request = new RelayedAuthorizationContracts.PaymentInstrumentTransactionRequest()
                {
                    PaymentInstrumentId = paymentInstrumentId,
                    TransactionDate = cardTransaction.CreationDate.ToUniversalTime(),
                    ExternalTransactionId = cardTransaction.ExternalID,
                    ReferenceAccountId = connectedUser.GalratixAccountID ?? Guid.Empty
                };

                await relayedAuthorizationHttp.SendTransactionAsync(request);
            }
            catch (Exception e)
            {
                traceService.Error("An exception occurred with RelayedAuthorization communication", e);
                return;
            }
        }

        /// <summary>
        /// Identifies the transaction only by instrument id and external transaction id. No date or
        /// reference account is sent.
        /// </summary>
        public async Task RemoveTransactionFromRelayedAsync(CardTransactionModel cardTransaction, string paymentInstrumentId)
        {
            try
            {
                RelayedAuthorizationContracts.PaymentInstrumentTransactionRequest request = new RelayedAuthorizationContracts.PaymentInstrumentTransactionRequest()
                {
                    PaymentInstrumentId = paymentInstrumentId,
                    ExternalTransactionId = cardTransaction.ExternalID
                };

                await relayedAuthorizationHttp.DeleteTransactionAsync(request);
            }
            catch (Exception e)
            {
                traceService.Error("An exception occurred with RelayedAuthorization communication", e);
                return;
            }
        }

        /// <summary>
        /// Asks the service to drop every transaction held for the given payment instrument.
        /// </summary>
        public async Task RemoveAllTransactionsByPaymentInstrumentIdFromRelayedAsync(string paymentInstrumentId)
        {
            try
            {
                RelayedAuthorizationContracts.PaymentInstrumentTransactionsRequest request = new RelayedAuthorizationContracts.PaymentInstrumentTransactionsRequest()
                {
                    PaymentInstrumentId = paymentInstrumentId
                };

                await relayedAuthorizationHttp.DeleteAllTransactionsAsync(request);
            }
            catch (Exception e)
            {
                traceService.Error("An exception occurred with RelayedAuthorization communication", e);
                return;
            }
        }

        public async Task SendRulesToRelayedAsync(List<IssuedCardUnjustifiedTransactionRuleModel> unJustifiedRules, string paymentInstrumentId)
        {
            try
            {
                // A null rule list becomes an empty one, so the service receives an empty rule set
                // instead of the call failing.
                if (unJustifiedRules == null)
                {
                    unJustifiedRules = new List<IssuedCardUnjustifiedTransactionRuleModel>();
                }

                RelayedAuthorizationContracts.PaymentInstrumentRulesRequest request = new RelayedAuthorizationContracts.PaymentInstrumentRulesRequest()
                {
                    PaymentInstrumentId = paymentInstrumentId,
                    Rules = unJustifiedRules.Select(r => new RelayedAuthorizationContracts.Rules()
                    {
                        NbrDays = r.NbrDaysSeniority.GetValueOrDefault(),
                        NbrTransactions = r.NbrTransactions
                    }).ToList()
                };

                await relayedAuthorizationHttp.SendRulesAsync(request);
            }
            catch (Exception e)
            {
                traceService.Error("An exception occurred with RelayedAuthorization communication", e);
                return;
            }
        }

        /// <summary>
        /// Sends transactions as a batch. A null list throws inside Select, and that exception is
        /// traced like any other failure.
        /// </summary>
        public async Task SendTransactionsToRelayedAsync(List<CardTransactionModel> cardTransactions, string paymentInstrumentId)
        {
            try
            {
                List<RelayedAuthorizationContracts.RelayedTransactions> transactions = cardTransactions.Select(ct => new RelayedAuthorizationContracts.RelayedTransactions()
                {
                    ExternalTransactionId = ct.ExternalID,
                    TransactionDate = DateTime.SpecifyKind(ct.AuthorizationDate ?? ct.CreationDate, DateTimeKind.Utc)
                }).ToList();

                RelayedAuthorizationContracts.PaymentInstrumentTransactionsRequest request = new RelayedAuthorizationContracts.PaymentInstrumentTransactionsRequest()
                {
                    PaymentInstrumentId = paymentInstrumentId,
                    ReferenceAccountId = connectedUser.GalratixAccountID ?? Guid.Empty,
                    Transactions = transactions
                };

                await relayedAuthorizationHttp.SendTransactionsAsync(request);
            }
            catch (Exception e)
            {
                traceService.Error("An exception occurred with RelayedAuthorization communication", e);
                return;
            }
        }
    }
}
