/*
 * Shows the expenses of one mission order so the user can pick one to link to the current expense,
 * and hands that choice back to the caller. Once started, loadMissionOrders fetches the mission
 * order's expenses, puts those whose category type matches the current one first, works out the
 * mission period and builds one display row per expense. Selecting a row may first ask the user to
 * confirm. The chosen model is then pushed into TempCache under a fresh key, and only that key
 * goes back in the result. Closing the screen returns Cancel instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Models;
using obsario.Provider;
using obsario.Resources;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public class MissionOrderExpensesLinkerViewModel : BaseViewModel<MissionOrderExpensesLinkerViewModel.NavigationParameter, MissionOrderExpensesLinkerViewModel.NavigationResult>
    {
        #region Nested classes

        /// <summary>
        /// Input from the caller: CategType drives both the sort order and the category mismatch
        /// alert, CurrentExpenseID is left out of the already-linked list, and ExpensePeriod with
        /// CategPreventOorExpenseLinking decides OutOfOdmRange.
        /// </summary>
        public class NavigationParameter
        {
            public string messageId { get; set; }

            public string CategType { get; set; }
            public int MissionOrderID { get; set; }
            public long? CurrentExpenseID { get; set; }
            public DateTimeRange ExpensePeriod { get; set; }
            public bool? CategPreventOorExpenseLinking { get; set; }
        }

        /// <summary>
        /// Ok results carry MissionOrderExpenseCacheKey, which the caller uses to read the full
        /// model from TempCache; Cancel results leave it null.
        /// </summary>
        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public string MissionOrderExpenseCacheKey { get; set; }
        }

        public class ExpenseMissionOrderItem : obsarioModel
        {
            /// <summary>
            /// Turns one model into a display row. The amount is formatted for the user's currency
            /// settings. The description joins reference and description, e.g. "R12" with "Taxi"
            /// gives "R12 - Taxi", and "R12" with an empty description gives just "R12".
            /// </summary>
            public static ExpenseMissionOrderItem FromDisplayModel(ExpenseMissionOrderModel r, In2fContext context, ConnectedUser connectedUser, IAppManager appManager, DateTimeRange expensePeriod,
                bool? categPreventOorExpenseLinking, DateTimeRange missionPeriod)
            {
                var result = new ExpenseMissionOrderItem
                {
                    ID                         = r.ID,
                    AmountTTC                  = context.FormatAmount(connectedUser, r.AmountTTC, r.Currency),
                    CategoryName               = r.CategoryName,
                    CategoryType               = r.CategoryType
                };
                result.Description = r.Reference + (!string.IsNullOrEmpty(r.Description) ? " - " + r.Description : string.Empty);
                // Uses the date format whose ID matches the user's DateFormatID, and an empty
                // string when the expense has no date; First throws if no format matches.
                result.ExpenseDate                         = r.ExpenseDate?.ToString(appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID).Format) ?? string.Empty;
                result.ExpenseReportID                     = r.ExpenseReportID;
                result.IconBgColor                         = r.IconBgColor;
                result.IconGlyph                           = r.IconGlyph;
                result.IconTextColor                       = r.IconTextColor;
                result.PreApprovedExpensesCount            = r.PreApprovedExpensesCount;
                // Stays false when the category flag is null or false, or when the expense or the
                // mission has no period. Only then is the mission period tested.
                result.OutOfOdmRange                       = categPreventOorExpenseLinking.GetValueOrDefault(false) && expensePeriod != null && missionPeriod != null && !missionPeriod.IsInRange(expensePeriod);

                return result;
            }

            public string AmountTTC { get; set; }

            public long ID { get; set; }

            public string Reference { get; set; }

            public string ExpenseDate { get; set; }

            public int? ExpenseReportID { get; set; }

            public string Description { get; set; }

            public string CategoryType { get; set; }

            public string CategoryName { get; set; }

            public string IconGlyph { get; set; }

            public string IconBgColor { get; set; }

            public string IconTextColor { get; set; }

            /// <summary>
            /// A value above zero makes ExpenseSelected ask for confirmation and list the expenses
            /// already linked, when the category types match.
            /// </summary>
            public decimal PreApprovedExpensesCount { get; set; }

            /// <summary>
            /// When true, onExpenseSelected shows an alert and refuses the row.
            /// </summary>
            public bool OutOfOdmRange { get; set; }
        }
        #endregion


        #region fields

        [InjectField]
        private ConnectedUser connectedUser;
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private In2fContext context;
        [InjectField]
        private IExpenseManager expenseManager;
        [InjectField]
        private IAxeManager axeManager;

        /// <summary>
        /// Display rows bound to the list; _expenses holds the matching models in the same order.
        /// </summary>
        private ObservableCollection<ExpenseMissionOrderItem> expenses;

        /// <summary>
        /// Starts true so the list shows as loading until the first load finishes on the main
        /// thread.
        /// </summary>
        private bool _Loading = true;

        /// <summary>
        /// Set by StartSafeAsync; loadMissionOrders does nothing until then.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Full models kept so that onExpenseSelected can return the model, not the display row, by
        /// looking it up by ID.
        /// </summary>
        private List<ExpenseMissionOrderModel> _expenses;

        #endregion

        #region properties

        public ObservableCollection<ExpenseMissionOrderItem> Expenses
        {
            get => expenses;
            set { expenses = value; RaisePropertyChanged(() => Expenses); }
        }

        public bool Loading
        {
            get => _Loading;
            set { if (_Loading == value) return; _Loading = value; RaisePropertyChanged(() => Loading); }
        }

        #endregion

        #region commands

        /// <summary>
        /// Builds a new command on each get. If the category type differs from the current one, a
        /// confirmation names both translated types, unless the account parameter
        /// DisableODMCategoryLinkingAlert is "1". If the types match and the row has pre-approved
        /// expenses, a confirmation lists them. Otherwise the row is selected at once. Cancelling
        /// either dialog leaves the screen open.
        /// </summary>
        public virtual MvxCommand<ExpenseMissionOrderItem> ExpenseSelected => new MvxCommand<ExpenseMissionOrderItem>((item) =>
        {
            if (Param.CategType != item.CategoryType)
            {
                if (appManager.GetAccountParam(new AccountParamQueryOptions { AccountID = connectedUser.AccountID, Key = "DisableODMCategoryLinkingAlert" }) == "1")
                {
                    onExpenseSelected(item);
                    return;
                }
                
                // The translation key is built from the upper-cased type, e.g. type "travel" reads
                // EXPENSE_CATEGORY_TYPE_TRAVEL.
                var selectedCategTypeName = appManager.Translate("EXPENSE_CATEGORY_TYPE_" + item.CategoryType.ToUpper());
                var categTypeName         = appManager.Translate("EXPENSE_CATEGORY_TYPE_" + Param.CategType.ToUpper());
                UserDialogs.Instance.Confirm(new ConfirmConfig
                {
                    OkText     = obsarioApp.OK,
                    CancelText = obsarioApp.CANCEL,
                    Title      = obsarioApp.WARNING,
                    Message    = appManager.Translate("EXPENSE_MISSION_ORDER_MODAL_ALERT_CATEG_TYPE").Replace("{{selectedCategTypeName}}", selectedCategTypeName).Replace("{{categTypeName}}", categTypeName),
                    OnAction   = r =>
                                 {
                                     if (r)
                                         onExpenseSelected(item);
                                 }
                });
            }
            else if (item.PreApprovedExpensesCount > 0)
            {
                var message = obsarioApp.EXPENSE_MISSION_ORDER_MODAL_ALERT_ALREADY_LINKED;
                // Adds one detail line per linked expense under the header. The expense being
                // edited is filtered out so it does not list itself.
                foreach (var e in expenseManager.GetMissionOrderPreApprovedExpenses(new MissionOrderPreApprovedExpensesQueryOptions { MissionOrderExpenseID = item.ID })
                                                .Where(e => e.ID != Param.CurrentExpenseID))
                {
                    message += "\n" + appManager.Translate("EXPENSE_MISSION_ORDER_MODAL_ALERT_ALREADY_LINKED_DETAIL")
                                                .Replace("{{expenseReference}}", e.Reference)
                                                .Replace("{{reportNumber}}", e.ReportNumber.ToString())
                                                .Replace("{{reportName}}", e.ReportName);
                }

                UserDialogs.Instance.Confirm(new ConfirmConfig
                {
                    OkText     = obsarioApp.OK,
                    CancelText = obsarioApp.CANCEL,
                    Title      = obsarioApp.WARNING,
                    Message    = message,
                    OnAction   = r =>
                                 {
                                     if (r)
                                         onExpenseSelected(item);
                                 }
                });
            }
            else
            {
                onExpenseSelected(item);
            }
            
        });

        /// <summary>
        /// The out-of-range check runs after any confirmation, so a confirmed row can still be
        /// rejected here without closing the screen.
        /// </summary>
        private void onExpenseSelected(ExpenseMissionOrderItem item)
        {
            if (item.OutOfOdmRange)
            {
                UserDialogs.Instance.Alert(appManager.Translate("EXPENSE_MISSION_ORDER_OUT_OF_RANGE"));
                return;
            }

            // The result only carries this key, so the model must be in TempCache before
            // ReturnResult hands the key to the caller.
            var cacheKey = context.NewGuid();

            // The row was built from _expenses, so a model with the same ID is there unless two
            // models share an ID, in which case the first is taken.
            TempCache.Push(cacheKey, _expenses.First(e => e.ID == item.ID));

            ReturnResult(new NavigationResult
            {
                MissionOrderExpenseCacheKey = cacheKey,
                Result                      = ViewModelResult.Ok
            });
        }
        

        #endregion

        #region protected methods

        /// <summary>
        /// Sets initialized before loading, because loadMissionOrders returns early without it.
        /// </summary>
        protected override void StartSafeAsync()
        {
            initialized = true;

            Title = appManager.Translate("MISSION_ORDER_EXPENSES");

            loadMissionOrders();
        }

        /// <summary>
        /// Reports Cancel; MissionOrderLinkDrawer reacts to that by reopening the mission order
        /// picker.
        /// </summary>
        public override bool OnClosing()
        {
            ReturnResult(new NavigationResult
            {
                Result = ViewModelResult.Cancel
            });

            return false;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Sort example with CategType "A" and expenses B dated 1st, A dated 5th and A dated 2nd:
        /// the order becomes A 2nd, A 5th, B 1st. The list and Loading = false are set together on
        /// the main thread, so the UI never shows a finished load with no list.
        /// </summary>
        private void loadMissionOrders()
        {
            if (!initialized)
                return;

            Loading = true;

            _expenses = ServiceResolver.Resolve<IExpenseManager>().GetMissionOrderExpenses(Param.MissionOrderID)
                                                     .Select(e => new { Expense = e, CategOrder = e.CategoryType == Param.CategType ? 0 : 1 })
                                                     .OrderBy(e => e.CategOrder).ThenBy(e => e.Expense.ExpenseDate)
                                                     .Select(e => e.Expense)
                                                     .ToList();

            var missionPeriod = GetMissionPeriod();
            var expenseItems  =  _expenses.Select(r => ExpenseMissionOrderItem.FromDisplayModel(r, context, connectedUser, appManager, Param.ExpensePeriod, Param.CategPreventOorExpenseLinking, missionPeriod)).ToList();

            base.InvokeOnMainThread(() =>
                                    {
                                        Expenses = new ObservableCollection<ExpenseMissionOrderItem>(expenseItems);
                                        Loading  = false;
                                    }, true);
            
        }

        /// <summary>
        /// Returns null when no report exists for MissionOrderID or it has no detail lines.
        /// Otherwise the period comes from axeManager, using the first detail line and the
        /// company's axes. A null period means no row is flagged OutOfOdmRange.
        /// </summary>
        private DateTimeRange GetMissionPeriod()
        {
            DateTimeRange           result         = null;
            var                     report         = ServiceResolver.Resolve<IReportManager>().Get(Param.MissionOrderID);
            if (report != null)
            {
                var expenses  = expenseManager.GetReportDetails(Param.MissionOrderID);
                if (expenses != null && expenses.Any())
                {
                    var firstExpense    = expenses.First();
                    var axes            = ServiceResolver.Resolve<IAxeProvider>().GetAxes(report.CompanyID, false);
                    result              = axeManager.GetMissionOrderPeriod(firstExpense, axes);
                }
            }

            return result;
        }



        #endregion
    }
}
