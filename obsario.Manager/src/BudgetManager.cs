/*
 * Exposes budget queries, counts, deletion and saving, passing most calls straight to the budget
 * provider. Saving first asks the business logic for budgets that overlap the given one and stores
 * the budget only when there are none.
 */
using obsario.Model.Provider;
using System.Collections.Generic;
using System.Linq;
using obsario.Model.Manager;
using obsario.Model;
using obsario.Validation;
using obsario.Model.Models;

namespace obsario.Manager
{
    public class BudgetManager : BaseManager, IBudgetManager, In2fManager
    {
        private readonly BusinessLogic businessLogic;

        private readonly IBudgetProvider budgetProvider;

        public BudgetManager(
            BusinessLogic businessLogic,
            IBudgetProvider budgetProvider)
        {
            this.businessLogic = businessLogic;
            this.budgetProvider = budgetProvider;
        }

        public List<BudgetModel> GetBudgets(BudgetQueryOption option)
        {
            return this.budgetProvider.GetBudgets(option);
        }

        public List<BudgetTransactionModel> GetBudgetTransactions(BudgetTransactionQueryOptions options)
        {
            return this.budgetProvider.GetBudgetTransactions(options);
        }

        public int GetBudgetCount(BudgetQueryOption option)
        {
            return this.budgetProvider.CountBudgets(option);
        }

        public void DeleteBudget(BudgetQueryOption option)
        {
            this.budgetProvider.DeleteBudget(option);
        }

        /// <summary>
        /// Save d'un budget et creation des transactions si besoin
        /// </summary>
        /// <returns><see cref="BudgetSaveResult"/></returns>
        public BudgetSaveResult Save(BudgetModel budget)
        {
            // Any overlap rejects the save without writing anything, and the failure result
            // carries the overlapping budgets. On success the result carries the ID read from the
            // budget after the provider has saved it.
            var overlappingBudgets = this.businessLogic.GetOverlappingBudgets(budget);

            if (overlappingBudgets.Any())
            {
                return BudgetSaveResult.Failure(overlappingBudgets);
            }

            this.budgetProvider.Save(budget);

            return BudgetSaveResult.Success(budget.ID);
        }
    }
}
