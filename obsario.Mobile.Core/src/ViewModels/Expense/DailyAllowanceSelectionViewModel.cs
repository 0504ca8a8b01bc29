/*
 * Works from one expense of a multi-day per diem to let the user either edit the whole period or
 * delete all its expenses, and returns the outcome to the caller. StartSafeAsync loads the per
 * diem, its expense count and the category of the matching expense in the report, then raises all
 * properties; both commands rely on these fields. Editing passes the per diem through TempCache to
 * the many-days edit screen and forwards the new cache key and category as an Ok result. Deleting
 * asks for confirmation, deletes, requests a sync and returns the deleted IDs as a Delete result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Commands;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Provider;
using ZendaNoFramework;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    /// <summary>
    /// The actions on a per diem spanning several days, opened from one of its expenses: edit the
    /// whole period again, or delete all its expenses.
    /// </summary>
    public class DailyAllowanceSelectionViewModel : BaseViewModel<DailyAllowanceSelectionViewModel.NavigationParameter, DailyAllowanceSelectionViewModel.AllowanceDelete>
    {
        public class NavigationParameter
        {
            public int ExpenseReportID { get; set; }
            public int ExpenseReportTypeID { get; set; }
            public string ExpenseTypeMasterType { get; set; }
            public int? PerDiemID { get; set; }
            public int PerDiemExpenseID { get; set; }
        }

        /// <summary>
        /// Delete: the per diem's expenses were removed (DeletedExpenseIDs); Ok: the period was edited
        /// again and its new calculation waits under ExpensePerDiemsCacheKey.
        /// </summary>
        public class AllowanceDelete
        {
            public ViewModelResult Result { get; set; }
            /// <summary>
            /// Starts empty, so an Ok result carries an empty list rather than null.
            /// </summary>
            public List<long> DeletedExpenseIDs { get; set; } = new List<long>();
            public string ExpensePerDiemsCacheKey { get; set; }
            public int CategoryID { get; set; }
        }

        [InjectField] private IAppManager appManager;
        [InjectField] private IDailyAllowanceManager dailyAllowanceManager;
        [InjectField] private IExpenseManager expenseManager;

        private ExpensePerDiemModel expensePerDiem;
        private int expensesCount;
        private int categoryID;

        public string Label => expensePerDiem?.Label;

        /// <summary>
        /// Only a count above 1 takes the plural text, so 0 and 1 both use COUNT_EXPENSE, with
        /// {{count}} replaced by the number.
        /// </summary>
        public string ExpensesCountText => appManager.Translate(expensesCount > 1 ? "COUNT_EXPENSES" : "COUNT_EXPENSE").Replace("{{count}}", expensesCount.ToString());

        public ICommand EditAllowance => new MvxCommand(onEdit);

        public ICommand DeleteAllowance => new MvxCommand(onDelete);

        protected override void StartSafeAsync()
        {
            Title = appManager.Translate("DAILY_ALLOWANCE");
            // The expense ID gives the per diem entry, whose ID is then used to load the full per
            // diem.
            expensePerDiem = dailyAllowanceManager.GetExpensePerDiem(dailyAllowanceManager.GetExpensePerDiemByExpenseID(Param.PerDiemExpenseID).ID);
            expensesCount = dailyAllowanceManager.CountExpenses(Param.PerDiemExpenseID);
            // The category comes from the report's expense bound to this per diem expense, or 0
            // when none matches.
            categoryID = expenseManager.GetExpenses(new ExpenseQueryOptions { ReportID = Param.ExpenseReportID, IncludePerDiem = true })
                .FirstOrDefault(e => e.ExpensePerDiemExpenseID == Param.PerDiemExpenseID)?.ExpenseCategoryID ?? 0;

            RaiseAllPropertiesChanged();
        }

        private void onEdit()
        {
            // The per diem goes to the edit screen through the cache as a one-item list, under a
            // new key each time.
            var cacheKey = TempCache.Push(new List<ExpensePerDiemModel> { expensePerDiem });
            var parameters = new DailyAllowanceExpenseEditViewModel.NavigationParameter
            {
                CategoryID = categoryID,
                ReportID = Param.ExpenseReportID,
                ExpensePerDiemsCacheKey = cacheKey
            };

            ShowViewModelForResult<DailyAllowanceExpenseEditManyDaysViewModel, DailyAllowanceExpenseEditViewModel.NavigationParameter, DailyAllowanceExpenseEditViewModel.NavigationResult>(parameters, r =>
            {
                // A null result returns nothing, so this screen stays open.
                if (r == null)
                    return;

                ReturnResult(new AllowanceDelete
                {
                    Result = ViewModelResult.Ok,
                    ExpensePerDiemsCacheKey = r.ExpensePerDiemsCacheKey,
                    CategoryID = r.CategoryID
                });
            });
        }

        private void onDelete()
        {
            UserDialogs.Instance.Confirm(new ConfirmConfig
            {
                CancelText = appManager.Translate("CANCEL"),
                OkText = appManager.Translate("DELETE"),
                Message = appManager.Translate("EXPENSE_PERDIEM_DELETE_CONFIRM").Replace("{{count}}", expensesCount.ToString()),
                OnAction = confirmed =>
                {
                    if (!confirmed)
                        return;

                    // A null list of deleted expenses is returned as an empty list.
                    var deleted = dailyAllowanceManager.DeleteExpenses(new ExpensePerDiemExpenseIDModel { ID = Param.PerDiemExpenseID });
                    // The sync is requested before the result closes this screen.
                    RequestSync();
                    ReturnResult(new AllowanceDelete
                    {
                        Result = ViewModelResult.Delete,
                        DeletedExpenseIDs = deleted?.Select(e => e.ID).ToList() ?? new List<long>()
                    });
                }
            });
        }
    }
}
