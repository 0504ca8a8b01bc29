/*
 * Reads budget transactions from the local SQLite store, using a connection taken from the
 * injected db provider. Only the lookup of transactions by expense ids is supported. Counting,
 * listing, deleting, saving and consumption all throw NotSupportedException.
 */
using obsario.Model;
using obsario.Model.Provider;
using obsario.Mobile.Provider.AutoMapper;
using obsario.Mobile.Provider.DbEntities;
using obsario.Provider;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;

namespace obsario.Mobile.Provider
{
    public class BudgetProvider : IBudgetProvider
    {
        private readonly IDbProvider dbProvider;

        public BudgetProvider(IDbProvider dbProvider)
        {
            this.dbProvider = dbProvider;
        }

        public int CountBudgets(BudgetQueryOption budgetQueryOption = null)
        {
            throw new NotSupportedException();
        }

        public void DeleteBudget(BudgetQueryOption option = null)
        {
            throw new NotSupportedException();
        }

        public List<BudgetModel> GetBudgets(BudgetQueryOption budgetQueryOption = null)
        {
            throw new NotSupportedException();
        }

        public List<BudgetConsumedModel> GetBudgetsConsumption(List<int> reportIDs)
        {
            throw new NotSupportedException();
        }

        public List<BudgetTransactionModel> GetBudgetTransactions(BudgetTransactionQueryOptions options)
        {
            var connection = dbProvider.Get();

            // Report-id filtering is rejected outright rather than ignored, so callers cannot get
            // results silently missing that filter.
            if (options.ExpenseReportsIDs?.Any() == true)
                throw new InvalidOperationException("ExpenseReportsIDs parameter not supported");

            // A null list and an empty list both throw: with null, the conditional gives null and
            // the ?? turns it into true; with an empty list, !Any() is true.
            if (!options.ExpensesIDs?.Any() ?? true)
                throw new InvalidOperationException("ExpenseIDs must be filled");

            // Soft-deleted rows (Deleted set) are skipped. ExpenseID is checked for null before
            // the cast to long, so unlinked transactions never reach the Contains test.
            var query = connection.Table<BudgetTransaction>().Where(bt => bt.Deleted == null && bt.ExpenseID != null && options.ExpensesIDs.Contains((long)bt.ExpenseID));

            // The projection copies only these five fields into the model; any other column stays
            // unread.
            return query.Select(bt => new BudgetTransactionModel
            {
                ID = bt.ID,
                Amount = bt.Amount,
                BudgetID = bt.BudgetID,
                ExpenseID = bt.ExpenseID,
                ReimbursableBeforeBudget = bt.ReimbursableBeforeBudget
            }).ToList();
        }


        public void Save(BudgetModel budget)
        {
            throw new NotSupportedException();
        }
    }
}
