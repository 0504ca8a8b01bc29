/*
 * Account-level card transaction operations: listing and counting with shared query options,
 * processing incoming transaction events, and linking transactions to expenses. A transaction is
 * addressed by its unique string id when linked or justified, and by an int id for payment detail
 * and no-receipt marking; expenses always use a long id.
 */
using obsario.Model.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    public interface ICardTransactionManager
    {
        Task<List<CardTransactionItem>> GetCardTransactionsForAccountAsync(CardTransactionQueryOptions cardTransactionQueryOptions);

        /// <summary>
        /// Unlike the list method, the options parameter is optional here, so a count can be
        /// requested with no options at all.
        /// </summary>
        Task<int> GetCardTransactionsCountForAccountAsync(CardTransactionQueryOptions cardTransactionQueryOptions = null);

        Task<List<CardTransactionIssuedCardItem>> GetCardsForAccountAsync();

        /// <summary>
        /// Process the transaction event received
        /// </summary>
        /// <exception cref="CardTransactionTypeNotSupportedException"/>
        /// <exception cref="CardTransactionNotFoundException"/>
        Task<CardTransactionModel> ProcessTransactionReceivedAsync(TransactionEventReceived transactionEventReceived);

        /// <summary>
        /// Checks the transaction against expenses other than expenseToLinkId, before linking it to
        /// that expense.
        /// </summary>
        bool IsAlreadyLinkedToOtherExpense(string cardTransactionUniqueId, long expenseToLinkId);

        Task<CardTransactionPaymentDetail> GetCardTransactionPaymentDetailAsync(int cardTransactionId);

        Task JustifyTransactionAsync(string cardTransactionUniqueId, long expenseId, bool hasReceipt);

        Task<CardTransactionStats> GetCardTransactionsStatsAsync();

        /// <summary>
        /// The result is nullable, so callers must handle an expense without a related payment
        /// method.
        /// </summary>
        int? GetRelatedPaymentMethodForTransaction(long expenseId);

        bool HasTransactionsWithNoExpense(int userId);

        Task<CardTransactionModel> GetCardTransactionByExpenseIdAsync(long expenseId);

        Task NoReceiptNeededAsync(int transactionId);
    }
}
