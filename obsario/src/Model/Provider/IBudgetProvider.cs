/*
 * Data access for budgets: query, count, save and delete, where the query option defaults to null,
 * plus budget transactions and budget consumption for a list of report ids.
 */
using obsario.Model.Models;
using System.Collections.Generic;

namespace obsario.Model.Provider
{
    public interface IBudgetProvider
    {
        List<BudgetModel> GetBudgets(BudgetQueryOption budgetQueryOption = null);

        List<BudgetTransactionModel> GetBudgetTransactions(BudgetTransactionQueryOptions options);

        int CountBudgets(BudgetQueryOption budgetQueryOption = null);

        void Save(BudgetModel budget);

        void DeleteBudget(BudgetQueryOption option = null);


        List<BudgetConsumedModel> GetBudgetsConsumption(List<int> reportIDs);
    }
}
