/*
 * Lets the user pick one of their own mission orders and returns its ID to the caller, or returns
 * a cancel result. Startup sets the title and hint, then loadMissionOrders fetches the matching
 * reports, drops expired ones, puts the previously used one first and wraps each in a display
 * item. Selecting an item or cancelling closes the screen with a NavigationResult.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZendaNoFramework;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Messages;
using obsario.Provider;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public class MissionOrderLinkerViewModel : BaseViewModel<MissionOrderLinkerViewModel.NavigationParameter, MissionOrderLinkerViewModel.NavigationResult>
    {
        [InjectField] ConnectedUser connectedUser;
        [InjectField] private IAppManager appManager;
        [InjectField] private In2fContext context;

        /// <summary>
        /// Carries the ID of the mission order linked last time, which is moved to the top of the
        /// list.
        /// </summary>
        public class NavigationParameter
        {
            public int LastMissionOrderID { get; set; }
        }

        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public long MissionOrderID { get; set; }
        }

        public class MissionOrderItem : obsarioModel
        {
            public long ID { get; set; }
            private string _Name = string.Empty;
            public string Name { get { return _Name; } set { _Name = value; RaisePropertyChanged(nameof(Name)); } }
            public string Amount { get; set; }
            public string ExpensesCount { get; set; }

            /// <summary>
            /// Uses the singular translation key when the count is 0 or 1 and the plural key above
            /// 1, then puts the number in place of {{count}}; for 3 expenses the plural text shows
            /// "3".
            /// </summary>
            public static MissionOrderItem FromDisplayModel(ReportDisplayModel r, In2fContext context, ConnectedUser connectedUser, IAppManager appManager)
            {
                return new MissionOrderItem
                {
                    ID = r.ID,
                    Name = r.Name,
                    Amount = context.FormatAmount(connectedUser, r.AmountTTC, r.Currency, false),
                    ExpensesCount = appManager.Translate(r.ExpensesCount > 1 ? "COUNT_EXPENSE_REQUESTS" : "COUNT_EXPENSE_REQUEST").Replace("{{count}}", r.ExpensesCount.ToString())
                };
            }
        }

        ObservableCollection<MissionOrderItem> missionOrders;
        private string hint = string.Empty;
        private bool _Loading = true;
        private bool _ShowEmptyView = false;

        public string Hint { get { return hint;} set { hint = value; RaisePropertyChanged(() => Hint); } }

        public ObservableCollection<MissionOrderItem> MissionOrders { get { return missionOrders; } set { missionOrders = value; RaisePropertyChanged(() => MissionOrders); } }

        public bool ShowEmptyView
        {
            get { return _ShowEmptyView; }
            set { if (_ShowEmptyView == value) return; _ShowEmptyView = value; RaisePropertyChanged(() => ShowEmptyView); }
        }

        public bool Loading
        {
            get { return _Loading; } 
            set { if (_Loading == value)return; _Loading = value;RaisePropertyChanged(() => Loading); } 
        }

        public virtual MvxAsyncCommand<MissionOrderItem> MissionOrderSelected => new MvxAsyncCommand<MissionOrderItem>(onMissionOrderSelected);

        public virtual MvxAsyncCommand Cancel => new MvxAsyncCommand(() => onCancel());

        private bool initialized = false;

        /// <summary>
        /// The flag is set first because loadMissionOrders does nothing until it is set; the hint
        /// uses the translated plural name as the {{missionOrders}} value.
        /// </summary>
        protected override void StartSafeAsync()
        {
            initialized = true;
            Title = appManager.Translate(CoreHelper.Context.Me.Account.MissionOrderPluralNameTradCode);
            Hint = appManager.Translate("EXPENSE_MISSION_ORDER_MODAL_TITLE_STEP_1_INFO").Replace("{{missionOrders}}", Title);
            loadMissionOrders();
        }

        /// <summary>
        /// Runs the query on the calling thread and sets the collection and view flags only on the
        /// main thread.
        /// </summary>
        private void loadMissionOrders()
        {
            if (!initialized) return;
                
            ShowEmptyView = false;
            Loading = true;
            
            var reportManager = DC.Resolve<IReportManager>();

            // Limits the query to non-deleted mission-order reports of the connected user whose
            // status is 50.
            var queryOptions = new ExpenseReportQueryOptions
            {
                IncludeDeleted = false,
                UserID = connectedUser.ID,

                Status = new List<int> { 50 },

                ReportMasterType = "MissionOrders"
            };

            var missionOrders = reportManager.GetModels(queryOptions);

            // Keeps orders whose considered-expired date is today or later; the Where is deferred,
            // so it is evaluated when the collection is built inside the main-thread callback.
            var reports = missionOrders.Where(r => r.MissionOrderConsideredExpiredDate >= DateTime.Today);
            
            InvokeOnMainThread(() =>
            {
                // The last-used order gets sort key 0 and every other order gets 1, then ties are
                // ordered by creation date ascending: with LastMissionOrderID 7 and orders 3, 7, 9
                // created in that order, the list reads 7, 3, 9.
                MissionOrders = new ObservableCollection<MissionOrderItem>(reports.OrderBy(r => r.ID == Param.LastMissionOrderID ? 0 : 1).ThenBy(r => r.CreationDate).Select(r => MissionOrderItem.FromDisplayModel(r, context, connectedUser, appManager)));
                Loading = false;
                // Loading is cleared before this, so the empty view is only decided once loading
                // has ended.
                ShowEmptyView = MissionOrders.Count == 0;
            });
        }

        Task onMissionOrderSelected(MissionOrderItem item)
        {
            return navigationService.CloseAsync(this, new NavigationResult { MissionOrderID = item.ID, Result = ViewModelResult.Ok });
        }

        Task onCancel()
        {
            // A cancel result leaves MissionOrderID at its default of 0.
            return navigationService.CloseAsync(this, new NavigationResult { Result = ViewModelResult.Cancel });
        }
    }
}
