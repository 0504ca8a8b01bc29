/*
 * Card transaction store that creates, updates and fetches transactions. It lists transactions or
 * issued cards for an account using query options. It ties transactions to expenses through link
 * checks, unlinking and payment method lookups. Reads by external balance account ID come in a
 * synchronous form returning report info and an async form returning details.
 */
using obsario.Model;
using obsario.Model.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    public interface ICardTransactionProvider
    {
        Task<List<CardTransactionItem>> GetCardTransactionsForAccountAsync(
            CardTransactionQueryOptions cardTransactionQueryOptions);
        /// <summary>
        /// Options default to null here, while GetCardTransactionsForAccountAsync requires them.
        /// </summary>
        Task<int> GetCardTransactionsCountForAccountAsync(CardTransactionQueryOptions cardTransactionQueryOptions = null);
        Task<List<CardTransactionIssuedCardItem>> GetCardsForAccountAsync();
        Task<CardTransactionModel> CreateCardTransactionAsync(CardTransactionModel cardTransactionModel);
        Task UpdateCardTransactionAsync(CardTransactionModel cardTransactionModel);
        Task<CardTransactionModel> FindExistingTransactionAsync(TransactionEventReceived transactionEventReceived);
        List<CardTransactionReportInfo> GetBalanceAccountTransactionsByExternalId(string externalBalanceAccountId, DateTime start);
        Task<List<CardTransactionDetail>> GetBalanceAccountTransactionsByExternalIdsAsync(string externalBalanceAccountId, IEnumerable<string> transactionExternalIds);
        List<CardTransactionReportInfo> GetCardTransactionsByExternalIds(string externalBalanceAccountId, IEnumerable<string> transactionExternalIds);
        Task<CardTransactionForNotification> GetCardTransactionForNotificationAsync(int transactionId);
        Task<CardTransactionModel> GetByUniqueIdAsync(string uniqueId);
        Task<CardTransactionModel> GetByIdAsync(int transactionId);
        /// <summary>
        /// Takes both the transaction's unique ID and the target expense ID, and answers with a
        /// bool.
        /// </summary>
        bool IsAlreadyLinkedToOtherExpense(string cardTransactionUniqueId, long expenseToLinkId);
        Task<CardTransactionStats> GetCardTransactionsStatsAsync();
        Task<CardTransactionModel> GetCardTransactionByExpenseIdAsync(long expenseId);
        void UnlinkTransaction(long expenseId);
        /// <summary>
        /// The nullable return means an expense can yield no payment method ID.
        /// </summary>
        int? GetRelatedPaymentMethodForTransaction(long expenseId);
        bool HasTransactionsWithNoExpense(int userId);
        Task<List<CardTransactionModel>> GetCardTransactionsToJustifiedByIssuedCardIdAsync(long issuedCardId);
        Task<CardTransactionModel> GetByIdWithPrivilegesAsync(int transactionId);
    }
}
