/*
 * Collects the expenses that fail a report submit check in two separate lists, one for invalid
 * expenses and one for invalid transaction status. Callers add through the two Add methods and
 * read the lists back through the read-only views.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class CardwiseExpenseReportSubmitCheckResult
    {
        private readonly List<ExpenseModel> invalidExpenses = new List<ExpenseModel>();
        private readonly List<ExpenseModel> invalidTransactionStatus = new List<ExpenseModel>();

        /// <summary>
        /// Returns the backing list itself, so items added later appear through an existing
        /// reference; duplicates and nulls are kept as given.
        /// </summary>
        public IEnumerable<ExpenseModel> InvalidExpenses
        {
            get { return invalidExpenses; }
        }

        public void AddInvalidExpense(ExpenseModel expense)
        {
            invalidExpenses.Add(expense);
        }

        public IEnumerable<ExpenseModel> InvalidTransactionStatus
        {
            get { return invalidTransactionStatus; }
        }

        public void AddInvalidTransactionStatus(ExpenseModel expense)
        {
            invalidTransactionStatus.Add(expense);
        }
    }
}
