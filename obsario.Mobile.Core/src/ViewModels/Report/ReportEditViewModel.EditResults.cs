using System.Linq;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Core.ViewModels.Report
{
    public partial class ReportEditViewModel
    {
        private string Translate(string key) => appManager.Translate(key);

        /// <summary>
        /// An action chosen on an expense of the list. A category change starts the category
        /// choice with the expense kept aside, as the editor's own change does; moving to another
        /// report or cloning opens the expense, whose editor carries those actions out.
        /// </summary>
        private void onExpenseEditResult(bool switchReport, ExpenseItem expense, bool moveExpense)
        {
            if (expense == null)
                return;

            if (!switchReport && moveExpense)
            {
                var cacheKey = TempCache.Push(expense.ExpenseBase.ExpenseModel ?? expenseManager.GetExpense(expense.ID));
                onExpenseEditResultChangeCategory(new ExpenseEditViewModel.NavigationResult
                {
                    Result = ViewModelResult.ChangeCategory,
                    ExpenseID = expense.ID,
                    ExpenseCacheKey = cacheKey
                });
                return;
            }

            onExpenseSelected(expense);
        }

        /// <summary>
        /// Back from the per diem actions: deleted expenses leave the list; an edited period goes
        /// on to its calculation result, as a period edited from the expense list does.
        /// </summary>
        private void onDailyAllowanceEditResult(DailyAllowanceSelectionViewModel.AllowanceDelete result)
        {
            if (result == null)
                return;

            if (result.Result == ViewModelResult.Delete)
            {
                _expenses.RemoveAll(e => result.DeletedExpenseIDs.Contains(e.ID));
                refreshExpenses();
                refreshData();
            }
            else if (result.Result == ViewModelResult.Ok)
            {
                onDailyAllowanceManyDaysEditResult(new DailyAllowanceExpenseEditViewModel.NavigationResult
                {
                    ExpensePerDiemsCacheKey = result.ExpensePerDiemsCacheKey,
                    CategoryID = result.CategoryID
                });
            }
        }
    }
}
