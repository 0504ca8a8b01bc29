using obsario.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Provider
{
    /// <summary>
    /// Card transactions of the signed-in user.
    /// </summary>
    public interface IMyCardTransactionProvider
    {
        /// <summary>
        /// Get user's card transactions.
        /// </summary>
        /// <param name="queryOptions"></param>
        /// <returns></returns>
        Task<List<CardTransactionItem>> GetMyCardTransactionsAsync(CardTransactionQueryOptions queryOptions);

        /// <summary>
        /// Get count of user's card transactions
        /// </summary>
        /// <param name="queryOptions"></param>
        /// <returns></returns>
        Task<int> GetMyCardTransactionsCountAsync(CardTransactionQueryOptions queryOptions);

        /// <summary>
        /// Get user's expense report's card transactions.
        /// </summary>
        /// <param name="expenseReportId"></param>
        /// <returns></returns>
        Task<List<CardTransactionItem>> GetMyCardTransactionsForExpenseReportAsync(int expenseReportId);

        /// <summary>
        /// Returns the expenses of the report that were paid with an issued card, where the call
        /// above returns the raw transactions.
        /// </summary>
        Task<List<ExpenseModel>> GetExpensesPaidWithIssuedCardForExpenseReportAsync(int expenseReportId);

        /// <summary>
        /// Get user's cards
        /// </summary>
        /// <returns></returns>
        Task<List<CardTransactionIssuedCardItem>> GetMyCardsAsync();

        /// <summary>
        /// Is the user has an internal card ? 
        /// </summary>
        /// <returns></returns>
        bool HasInternalCard();
    }
}
