using System.Linq;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Core.ViewModels.Report
{
    public partial class ReportEditViewModel
    {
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
