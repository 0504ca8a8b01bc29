/*
 * Budget operations that query, count and delete budgets through a BudgetQueryOption, save a
 * BudgetModel with a result, and list budget transactions; it extends In2fManager.
 */
using obsario.Manager;
using obsario.Model.Models;
using System.Collections.Generic;

namespace obsario.Model.Manager
{
    public interface IBudgetManager : In2fManager
    {
        List<BudgetModel> GetBudgets(BudgetQueryOption option);

        List<BudgetTransactionModel> GetBudgetTransactions(BudgetTransactionQueryOptions options);

        BudgetSaveResult Save(BudgetModel budget);

        int GetBudgetCount(BudgetQueryOption option);

        void DeleteBudget(BudgetQueryOption option);
    }
}
