/*
 * Manages card transactions: queries passed on to the transaction provider, intake of transaction
 * events from the card issuer, and justification changes tied to expenses.
 * ProcessTransactionReceivedAsync checks that the event's card exists and resolves currency ids
 * from the app's currency list. It then creates a new transaction, or updates the stored one only
 * when the event's sequence number is newer. JustifyTransactionAsync moves an expense link between
 * transactions, sets the justification state and saves it. Outside mobile context it also syncs
 * the relayed-authorisation list and clears the card's unjustified-transaction rule alerts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using obsario.Exceptions;
using obsario.Services;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Manager;
using obsario.Provider;
using obsario.SharedConfiguration;

namespace obsario.Manager.CardIssuing.CardTransactions
{
    public class CardTransactionManager : BaseManager, ICardTransactionManager
    {
        private readonly ICardTransactionProvider cardTransactionProvider;
        /// <summary>
        /// Request context: it is passed to CardTransactionModel.Create, and its IsMobile flag
        /// decides whether a justification also touches relayed authorisations and rule alerts.
        /// </summary>
        private readonly In2fContext obsaRioContext;
        private readonly IIssuedCardProvider issuedCardProvider;
        private readonly IAppManager appManager;
        private readonly ICardIssuingTraceService traceService;
        /// <summary>
        /// Adds a transaction to the relayed-authorisation list or removes it, depending on whether
        /// it still needs justification.
        /// </summary>
        private readonly IRelayedAuthorizationManager relayedAuthorizationManager;
        private readonly ConnectedUser connectedUser;
        private readonly IGlobalSettingsService globalSettingsService;
        /// <summary>
        /// All of a card's alerts are deleted after a non-mobile justification.
        /// </summary>
        private readonly IIssuedCardUnjustifiedTransactionRuleAlertProvider issuedCardUnjustifiedTransactionRuleAlertProvider;

        public CardTransactionManager(ICardTransactionProvider cardTransactionProvider,
            In2fContext obsaRioContext,
            IIssuedCardProvider issuedCardProvider,
            IAppManager appManager,
            ICardIssuingTraceService traceService,
            IRelayedAuthorizationManager relayedAuthorizationManager,
            ConnectedUser connectedUser,
            IGlobalSettingsService globalSettingsService,
            IIssuedCardUnjustifiedTransactionRuleAlertProvider issuedCardUnjustifiedTransactionRuleAlertProvider)
        {
            this.cardTransactionProvider = cardTransactionProvider;
            this.obsaRioContext = obsaRioContext;
            this.issuedCardProvider = issuedCardProvider;
            this.appManager = appManager;
            this.traceService = traceService;
            this.relayedAuthorizationManager = relayedAuthorizationManager;
            this.connectedUser = connectedUser;
            this.globalSettingsService = globalSettingsService;
            this.issuedCardUnjustifiedTransactionRuleAlertProvider = issuedCardUnjustifiedTransactionRuleAlertProvider;
        }

        /// <summary>
        /// With no sort key the query defaults to ascending ReceivedDate. The options object passed
        /// in is changed in place, so the caller sees the default afterwards. A non-empty key keeps
        /// the caller's own SortReverse.
        /// </summary>
        public async Task<List<CardTransactionItem>> GetCardTransactionsForAccountAsync(CardTransactionQueryOptions cardTransactionQueryOptions)
        {
            if (string.IsNullOrEmpty(cardTransactionQueryOptions.SortKey))
            {
                cardTransactionQueryOptions.SortKey = "ReceivedDate";
                cardTransactionQueryOptions.SortReverse = false;
            }

            return await cardTransactionProvider.GetCardTransactionsForAccountAsync(cardTransactionQueryOptions);
        }

        /// <summary>
        /// Passes the options straight through, null included, without the default sort that the
        /// list query applies.
        /// </summary>
        public Task<int> GetCardTransactionsCountForAccountAsync(CardTransactionQueryOptions cardTransactionQueryOptions = null)
        {
            return cardTransactionProvider.GetCardTransactionsCountForAccountAsync(cardTransactionQueryOptions);
        }

        public Task<List<CardTransactionIssuedCardItem>> GetCardsForAccountAsync()
        {
            return cardTransactionProvider.GetCardsForAccountAsync();
        }

        /// <summary>
        /// Returns null when no issued card matches the event's balance account and card ids, and
        /// also when an update is refused for an out-of-order sequence number. Otherwise it returns
        /// the created or updated transaction.
        /// </summary>
        public async Task<CardTransactionModel> ProcessTransactionReceivedAsync(TransactionEventReceived transactionEventReceived)
        {
            if (!(await hasRelatedCardTransactionAsync(transactionEventReceived.ExternalBalanceAccountId, transactionEventReceived.ExternalIssuedCardId)))
            {
                traceService.Warning("Unable to link transaction " + transactionEventReceived.ExternalId + " with existing card " + transactionEventReceived.ExternalIssuedCardId);
                return null;
            }

            // The existing transaction is looked up before currency resolution because both
            // currency helpers fall back to its stored ids when the event omits a currency.
            var existingTransaction = await cardTransactionProvider.FindExistingTransactionAsync(transactionEventReceived);

            // Example: event Currency "EUR" whose devise has ID 3 gives 3; an empty Currency on a
            // stored transaction with DeviseID 5 gives 5; an empty Currency on a new transaction
            // gives 0.
            long deviseId = getDeviseId(transactionEventReceived, existingTransaction);
            long originalDeviseId = getOriginalDeviseId(transactionEventReceived, existingTransaction);

            CardTransactionModel cardTransaction;
            if (existingTransaction != null)
            {
                cardTransaction = await updateTransactionAsync(transactionEventReceived, existingTransaction, deviseId, originalDeviseId);
            }
            else
            {
                cardTransaction = await createTransactionAsync(transactionEventReceived, deviseId, originalDeviseId);
            }

            return cardTransaction;
        }

        /// <summary>
        /// With no original currency in the event, the stored transaction's value is used. On a new
        /// transaction it falls back to 0; on one whose original currency id is unset, this throws;
        /// only an event that carries an original currency avoids that.
        /// </summary>
        private long getOriginalDeviseId(TransactionEventReceived transactionEventReceived, CardTransactionModel cardTransaction)
        {
            if (string.IsNullOrEmpty(transactionEventReceived.OriginalCurrency))
            {
                return cardTransaction == null ? 0 : cardTransaction.OriginalDeviseID.Value;
            }
            return getDeviseId(transactionEventReceived.OriginalCurrency);
        }

        /// <summary>
        /// A code missing from appManager.Devises also yields 0, so 0 means either no currency or
        /// an unknown one.
        /// </summary>
        private long getDeviseId(TransactionEventReceived transactionEventReceived, CardTransactionModel cardTransaction)
        {
            if (string.IsNullOrEmpty(transactionEventReceived.Currency))
            {
                return cardTransaction?.DeviseID ?? 0;
            }
            return getDeviseId(transactionEventReceived.Currency);
        }

        /// <summary>
        /// Looks the issued card up again by its external ids and builds the model from the event,
        /// the card and the context. It returns whatever the provider gives back after creating it.
        /// </summary>
        private async Task<CardTransactionModel> createTransactionAsync(TransactionEventReceived transactionEventReceived, long deviseId, long originalDeviseId)
        {
            var issuedCard = await issuedCardProvider.FindByExternalIdAsync(transactionEventReceived.ExternalBalanceAccountId, transactionEventReceived.ExternalIssuedCardId);
            var cardTransaction = CardTransactionModel.Create(transactionEventReceived, issuedCard , obsaRioContext, deviseId, originalDeviseId);
            
            return await cardTransactionProvider.CreateCardTransactionAsync(cardTransaction);
        }

        private async Task<CardTransactionModel> updateTransactionAsync(TransactionEventReceived transactionEventReceived, CardTransactionModel cardTransaction, long deviseId, long originalDeviseId)
        {
            // Equal numbers are refused too, so a replayed event is ignored. For example, stored 4
            // with incoming 4 or 3 gives null, while incoming 5 updates.
            if (transactionEventReceived.SequenceNumber <= cardTransaction.SequenceNumber)
            {
                traceService.Warning("Do not update transaction " + transactionEventReceived.ExternalId + " sequence is received in wrong order");
                return null;
            }

            // The loaded model is changed before saving, so the same instance is returned carrying
            // the event's new values.
            cardTransaction.UpdateTransaction(transactionEventReceived, deviseId, originalDeviseId);
            await cardTransactionProvider.UpdateCardTransactionAsync(cardTransaction);

            return cardTransaction;
        }

        public bool IsAlreadyLinkedToOtherExpense(string cardTransactionUniqueId, long expenseToLinkId)
        {
            return cardTransactionProvider.IsAlreadyLinkedToOtherExpense(cardTransactionUniqueId, expenseToLinkId);
        }

        /// <summary>
        /// Copies the notification view of the transaction into a payment-detail object.
        /// TransactionDate becomes ValueDate, Merchant becomes MerchantInfo and
        /// OriginalCurrencySigle becomes OriginalSigle.
        /// </summary>
        public async Task<CardTransactionPaymentDetail> GetCardTransactionPaymentDetailAsync(int cardTransactionId)
        {
            var transaction = await cardTransactionProvider.GetCardTransactionForNotificationAsync(cardTransactionId);

            return new CardTransactionPaymentDetail
            {
                UniqueId = transaction.UniqueId,
                ValueDate = transaction.TransactionDate,
                OriginalAmount = transaction.OriginalAmount,
                OriginalCurrencyId = transaction.OriginalCurrencyId,
                Amount = transaction.Amount,
                CurrencyId = transaction.CurrencyId,
                MerchantInfo = transaction.Merchant,
                PaymentMethodId = transaction.PaymentMethodId,
                PaymentMethodName = transaction.PaymentMethodName,
                OriginalSigle = transaction.OriginalCurrencySigle
            };
        }

        private async Task<bool> hasRelatedCardTransactionAsync(string externalBalanceAccountId, string externalIssuedCardId)
        {
            var issuedCard = await issuedCardProvider.FindByExternalIdAsync(externalBalanceAccountId, externalIssuedCardId);
            return issuedCard != null;
        }

        /// <summary>
        /// Matches Code exactly, with case-sensitive ordinal comparison. The first match wins; no
        /// match gives 0.
        /// </summary>
        private long getDeviseId(string currency)
        {
            return appManager.Devises.FirstOrDefault(d => d.Code == currency)?.ID ?? 0;
        }

        /// <summary>
        /// Requires a non-zero expenseId. An empty cardTransactionUniqueId is accepted: it only
        /// detaches the expense from whatever transaction held it, then returns.
        /// </summary>
        public async Task JustifyTransactionAsync(string cardTransactionUniqueId, long expenseId, bool hasReceipt)
        {
            if (expenseId == 0)
            {
                throw new ArgumentException("expenseId parameter is required");
            }

            // If the expense is already linked to another card transaction, mark that transaction as having no expense
            var linkedCardTransaction = await cardTransactionProvider.GetCardTransactionByExpenseIdAsync(expenseId);
            // When the target transaction already holds this expense it is not reset, so the
            // justification below applies to it directly.
            if (linkedCardTransaction != null && linkedCardTransaction.UniqueID != cardTransactionUniqueId)
            {
                linkedCardTransaction.SetNoExpense();
                await cardTransactionProvider.UpdateCardTransactionAsync(linkedCardTransaction);
            }

            if (string.IsNullOrEmpty(cardTransactionUniqueId))
            {
                return;
            }

            var cardTransaction = await cardTransactionProvider.GetByUniqueIdAsync(cardTransactionUniqueId);
            if (cardTransaction == null)
            {
                traceService.Warning($"JustifyTransaction - Card transaction with uniqueId {cardTransactionUniqueId} not found (expenseId={expenseId}, receiptProvided={hasReceipt})");
                return;
            }

            // hasReceipt chooses between the justified and not-justified states; both setters
            // receive expenseId.
            if (hasReceipt)
            {
                cardTransaction.SetJustified(expenseId);
            }
            else
            {
                cardTransaction.SetNotJustified(expenseId);
            }

            // Saved before the relayed-authorisation sync, which reads IsJustificationNeeded from
            // this updated model.
            await cardTransactionProvider.UpdateCardTransactionAsync(cardTransaction);
            // From mobile context the work ends after saving; relayed authorisations and rule
            // alerts are only handled otherwise.
            if (!obsaRioContext.IsMobile)
            {
                await updateRelayedAuthorisationTransactionAsync(cardTransaction);
                await issuedCardUnjustifiedTransactionRuleAlertProvider.DeleteAllAsync(cardTransaction.IssuedCardId);
            }
        }

        /// <summary>
        /// Does nothing unless the card's configuration limits unjustified payments; a null flag
        /// counts as false. Otherwise the transaction is sent to the relayed list while it still
        /// needs justification, and removed once it no longer does.
        /// </summary>
        private async Task updateRelayedAuthorisationTransactionAsync(CardTransactionModel cardTransaction)
        {
            var card = await issuedCardProvider.GetByIdAsync(cardTransaction.IssuedCardId);
            if (!card.IssuedCardConfiguration.IsUnjustifiedPaymentLimited.GetValueOrDefault())
            {
                return;
            }

            if (cardTransaction.IsJustificationNeeded)
            {
                await relayedAuthorizationManager.SendTransactionToRelayedAsync(cardTransaction, card.CardExternalId);
                return;
            }

            await relayedAuthorizationManager.RemoveTransactionFromRelayedAsync(cardTransaction, card.CardExternalId);
        }

        public Task<CardTransactionStats> GetCardTransactionsStatsAsync()
        {
            return cardTransactionProvider.GetCardTransactionsStatsAsync();
        }

        public int? GetRelatedPaymentMethodForTransaction(long expenseId)
        {
            return cardTransactionProvider.GetRelatedPaymentMethodForTransaction(expenseId);
        }

        public bool HasTransactionsWithNoExpense(int userId)
        {
            return cardTransactionProvider.HasTransactionsWithNoExpense(userId);
        }

        public Task<CardTransactionModel> GetCardTransactionByExpenseIdAsync(long expenseId)
        {
            return cardTransactionProvider.GetCardTransactionByExpenseIdAsync(expenseId);
        }

        /// <summary>
        /// Unlike justification, a missing transaction throws obsarioException instead of logging a
        /// warning. The lookup uses GetByIdWithPrivilegesAsync rather than GetByIdAsync.
        /// </summary>
        public async Task NoReceiptNeededAsync(int transactionId)
        {
            var cardTransaction = await cardTransactionProvider.GetByIdWithPrivilegesAsync(transactionId);
            if (cardTransaction == null)
            {
                throw new obsarioException($"Unable to find cardTransaction  {transactionId}");
            }

            cardTransaction.SetNoReceiptNeeded();

            await cardTransactionProvider.UpdateCardTransactionAsync(cardTransaction);
        }
    }
}
