/*
 * Connected user's view of card transactions: list and count with shared query options, one
 * transaction's payment detail, the user's cards, and a check run before submitting an expense
 * report.
 */
using obsario.Model.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace obsario.Model.Manager
{
    public interface IMyCardTransactionManager
    {
        Task<List<CardTransactionItem>> GetMyCardTransactionsAsync(CardTransactionQueryOptions queryOptions);

        Task<int> GetMyCardTransactionsCountAsync(CardTransactionQueryOptions queryOptions);

        Task<CardTransactionPaymentDetail> GetMyCardTransactionPaymentDetail(int cardTransactionId);

        Task<CardwiseExpenseReportSubmitCheckResult> CheckForSubmitOfExpenseReport(int expenseReportId);

        Task<List<CardTransactionIssuedCardItem>> GetMyCardsAsync();
    }
}
