/*
 * Manages the link between the expense being edited and one expense of a mission order, for the
 * expense screen that embeds this drawer. Update supplies the report, category, expense ID, period
 * and current link. Each change of MissionOrderExpense rebuilds the info text and the delete-link
 * flag. OpenLinker walks the user through choosing a mission order and then one of its expenses,
 * reads the picked model from TempCache and raises LinkDone. DeleteLink asks for confirmation,
 * clears the link and raises DeleteLinkDone.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using obsario.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Models;
using obsario.Model.Enum;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Model.WS_Models.WS_Question;
using obsario.Provider;
using obsario.Resources;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public class MissionOrderLinkDrawer : MvxViewModel
    {
        #region events
        /// <summary>
        /// Raised with the newly linked model after the expense picker returns Ok.
        /// </summary>
        public event EventHandler<ExpenseMissionOrderModel> LinkDone;
        /// <summary>
        /// Raised only after the user confirms the removal, once MissionOrderExpense is already
        /// null.
        /// </summary>
        public event EventHandler DeleteLinkDone;
        #endregion

        #region fields
        private readonly In2fContext _context;
        private readonly IExpenseManager _expenseManager;
        private readonly INavigationService _navigationService;
        private readonly IAppManager _appManager;
        private readonly ConnectedUser _connectedUser;
        private bool _showMissionOrderLinker;
        private bool _showDeleteMissionOrderLink;
        /// <summary>
        /// The account's translated name for a mission order, read once in the constructor and put
        /// in place of {{missionOrder}} in the texts.
        /// </summary>
        private readonly string missionOrderSingularName;
        /// <summary>
        /// Together with the next four fields, this holds the state stored by Update and read only
        /// when OpenLinker runs.
        /// </summary>
        private ExpenseCategoryModel category;
        private int? reportID;
        private long? currentExpenseID;
        private DateTimeRange currentExpensePeriod;
        private ExpenseMissionOrderModel missionOrderExpense;
        private string _preApprovedByInfo = string.Empty;
        #endregion

        #region constructor
        /// <summary>
        /// Reads CoreHelper.Context.Me.Account, so an account must be loaded in the context before
        /// this drawer is built.
        /// </summary>
        public MissionOrderLinkDrawer(In2fContext context, IExpenseManager expenseManager, INavigationService navigationService, IAppManager appManager, ConnectedUser connectedUser)
        {
            _context = context;
            _expenseManager = expenseManager;
            _navigationService = navigationService;
            _appManager = appManager;
            _connectedUser = connectedUser;
            missionOrderSingularName = appManager.Translate(CoreHelper.Context.Me.Account.MissionOrderSingularNameTradCode);
        }
        #endregion

        #region properties
        public ICommand OpenLinker
        {
            // The lambda reads the fields when the command runs, not when the property is read.
            // When a link exists, its mission order ID is passed so the mission order picker is
            // skipped.
            get { return new MvxAsyncCommand(() => onOpenLinker(reportID, missionOrderExpense?.ExpenseReportID, category?.Type, currentExpenseID, currentExpensePeriod, category?.PreventExpenseLinkingToOutOfRangeMissionOrder)); }
        }
        public ICommand DeleteLink
        {
            get { return new MvxCommand(onDeleteLink); }
        }

        public bool ShowMissionOrderLinker
        {
            get => _showMissionOrderLinker;
            set
            {
                if (_showMissionOrderLinker == value)
                    return;

                _showMissionOrderLinker = value;
                RaisePropertyChanged(() => ShowMissionOrderLinker);
            }
        }

        public bool MissionOrderLinkRequired
        {
            // True only when mission orders are activated for the account, no link is shown, and
            // the category's linking setting is exactly "Mandatory".
            get { return CoreHelper.Context.Me.Account.MissionOrderActivated == true && !ShowDeleteMissionOrderLink && category?.ExpensesLinkedToMissionOrder == "Mandatory"; }
        }

        public string PreApprovedByTitle
        {
            get { return missionOrderSingularName; }
        }

        public string PreApprovedByLabel
        {
            get { return _appManager.Translate("EXPENSE_LINKED_TO_MISSION_ORDER").Replace("{{missionOrder}}", missionOrderSingularName); }
        }

        public string PreApprovedByInfo
        {
            get => _preApprovedByInfo;
            private set
            {
                _preApprovedByInfo = value;
                RaisePropertyChanged(() => PreApprovedByInfo);
            }
        }

        public bool ShowDeleteMissionOrderLink
        {
            get => _showDeleteMissionOrderLink;
            // Also notifies MissionOrderLinkRequired, since that value depends on this flag.
            private set
            {
                _showDeleteMissionOrderLink = value;
                RaisePropertyChanged(() => ShowDeleteMissionOrderLink);
                RaisePropertyChanged(() => MissionOrderLinkRequired);
            }
        }

        public ExpenseMissionOrderModel MissionOrderExpense
        {
            get => missionOrderExpense;
            // Ignores values that compare equal. Otherwise it notifies IsMissionOrderLinked as
            // well and rebuilds the info text.
            private set
            {
                if (Equals(value, missionOrderExpense))
                    return;

                missionOrderExpense = value;
                RaisePropertyChanged(() => MissionOrderExpense);
                RaisePropertyChanged(() => IsMissionOrderLinked);

                updateMissionOrderLinkerInfo();
            }
        }

        public bool IsMissionOrderLinked
        {
            get { return MissionOrderExpense != null; }
        }
        #endregion

        #region public methods

        /// <summary>
        /// The explicit refresh at the end covers the case where the setter skipped an equal value,
        /// so the text is rebuilt on every Update.
        /// </summary>
        public void Update(int? reportID, ExpenseCategoryModel category, long? currentExpenseID, DateTimeRange currentExpensePeriod, ExpenseMissionOrderModel missionOrderExpense)
        {
            this.reportID             = reportID;
            this.category             = category;
            this.currentExpenseID     = currentExpenseID;
            this.currentExpensePeriod = currentExpensePeriod;
            this.MissionOrderExpense  = missionOrderExpense;

            updateMissionOrderLinkerInfo();
        }

        #endregion


        #region private methods
        /// <summary>
        /// Does nothing when there is no link. On "No" the link is kept and no event is raised.
        /// </summary>
        private void onDeleteLink()
        {
            if (MissionOrderExpense == null)
                return;

            UserDialogs.Instance.Confirm(new ConfirmConfig
            {
                Message    = obsarioApp.EXPENSE_LINKED_TO_MISSION_ORDER_CANCEL_INFO.Replace("{{expenseReference}}", MissionOrderExpense.Reference).Replace("{{missionOrder}}", missionOrderSingularName).Replace("{{missionOrderName}}", MissionOrderExpense.ReportName),
                Title      = obsarioApp.INFO_DELETE,
                OkText     = obsarioApp.YES,
                CancelText = obsarioApp.NO,
                OnAction   = r =>
                             {
                                 if (!r)
                                     return;

                                 MissionOrderExpense = null;
                                 DeleteLinkDone?.Invoke(this, EventArgs.Empty);
                                 updateMissionOrderLinkerInfo();
                             }
            });
        }

        /// <summary>
        /// With no mission order ID, the mission order picker opens first, and anything but Ok ends
        /// the flow. Cancel from the expense picker calls this method again with a null ID, so
        /// going back returns to the mission order list. Each round trip adds one more pending
        /// call. Results other than Ok and Cancel are ignored.
        /// </summary>
        private async Task onOpenLinker(int? reportId, int? missionOrderId, string categType, long? currentExpenseId, DateTimeRange expensePeriod, bool? preventExpenseLinkingToOutOfRangeMissionOrder)
        {
            if (missionOrderId == null)
            {
                var result = await showLinker(reportId);
                if (result.Result != ViewModelResult.Ok)
                    return;

                missionOrderId = (int)result.MissionOrderID;
            }
            
            // The ID is set here, because a null ID was either replaced above or the method
            // already returned.
            var expenseResult = await showExpenseLinker(missionOrderId.GetValueOrDefault(), categType, currentExpenseId, expensePeriod, preventExpenseLinkingToOutOfRangeMissionOrder);

            switch (expenseResult.Result)
            {
                case ViewModelResult.Ok:
                    MissionOrderExpense = TempCache.Pull<ExpenseMissionOrderModel>(expenseResult.MissionOrderExpenseCacheKey);
                    LinkDone?.Invoke(this, MissionOrderExpense);
                    break;
                case ViewModelResult.Cancel:
                    await onOpenLinker(reportId, null, categType, currentExpenseId, expensePeriod, preventExpenseLinkingToOutOfRangeMissionOrder);
                    break;
            }
        }

        /// <summary>
        /// Preselects the last mission order used in the report, when there is a report and one was
        /// used. The callback is wrapped in a TaskCompletionSource so that callers can await the
        /// result; TrySetResult ignores any later callbacks.
        /// </summary>
        private Task<MissionOrderLinkerViewModel.NavigationResult> showLinker(int? reportId)
        {
            var navigationParameter = new MissionOrderLinkerViewModel.NavigationParameter();
            if (reportId.HasValue)
            {
                var lastMissionOrder = _expenseManager.LastMissionOrderUsed(reportId.Value);
                if (lastMissionOrder.HasValue)
                    navigationParameter.LastMissionOrderID = lastMissionOrder.Value;
            }

            var tcs = new TaskCompletionSource<MissionOrderLinkerViewModel.NavigationResult>();
            _navigationService.NavigateAsync<MissionOrderLinkerViewModel, MissionOrderLinkerViewModel.NavigationParameter, MissionOrderLinkerViewModel.NavigationResult>(navigationParameter,
                                                                                                                                                                             result => { tcs.TrySetResult(result); });
            return tcs.Task;
        }

        /// <summary>
        /// Wraps navigation to the expense picker the same way, passing the category and period it
        /// uses to sort rows and flag them out of range.
        /// </summary>
        private Task<MissionOrderExpensesLinkerViewModel.NavigationResult> showExpenseLinker(int missionOrderID, string categType, long? currentExpenseId, DateTimeRange expensePeriod, bool? preventExpenseLinkingToOutOfRangeMissionOrder)
        {
            var navigationParameter = new MissionOrderExpensesLinkerViewModel.NavigationParameter()
            {
                CategType                       = categType,
                MissionOrderID                  = missionOrderID,
                CurrentExpenseID                = currentExpenseId,
                ExpensePeriod                   = expensePeriod,
                CategPreventOorExpenseLinking   = preventExpenseLinkingToOutOfRangeMissionOrder
            };

            var tcs = new TaskCompletionSource<MissionOrderExpensesLinkerViewModel.NavigationResult>();
            _navigationService.NavigateAsync<MissionOrderExpensesLinkerViewModel, MissionOrderExpensesLinkerViewModel.NavigationParameter, MissionOrderExpensesLinkerViewModel.NavigationResult>(navigationParameter,
                                                                                                                                                                             result => { tcs.TrySetResult(result); });
            return tcs.Task;
        }

        /// <summary>
        /// With a link, line one shows the mission order number and title, line two the expense
        /// reference and category, and a third line the formatted total and count of pre-approved
        /// expenses when that count is above zero. Without a link, it shows the not-linked text and
        /// hides the delete action.
        /// </summary>
        private void updateMissionOrderLinkerInfo()
        {
            if (MissionOrderExpense == null)
            {
                PreApprovedByInfo = obsarioApp.EXPENSE_NOT_LINKED_TO_MISSION_ORDER;
                ShowDeleteMissionOrderLink = false;
            }
            else
            {
                PreApprovedByInfo = obsarioApp.EXPENSE_LINKED_TO_MISSION_ORDER_LINE1.Replace("{{missionOrder}}", missionOrderSingularName).Replace("{{missionOrderNum}}", MissionOrderExpense.ReportNumber.ToString()).Replace("{{missionOrderTitle}}", MissionOrderExpense.ReportName) + "\n" +
                                    obsarioApp.EXPENSE_LINKED_TO_MISSION_ORDER_LINE2.Replace("{{expenseReference}}", MissionOrderExpense.Reference).Replace("{{expenseCateg}}", MissionOrderExpense.CategoryName);
                if (MissionOrderExpense.PreApprovedExpensesCount > 0)
                    PreApprovedByInfo += "\n" + obsarioApp.EXPENSE_LINKED_TO_MISSION_ORDER_LINE3.Replace("{{amount}}", _context.FormatAmount(_connectedUser, MissionOrderExpense.PreApprovedExpensesTotalAmount, MissionOrderExpense.PreApprovedExpensesCurrency)).Replace("{{count}}", MissionOrderExpense.PreApprovedExpensesCount.ToString());
                ShowDeleteMissionOrderLink = true;
            }
        }
        #endregion
    }
}
