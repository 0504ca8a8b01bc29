using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Mobile.Core.ViewModels.Report;
using obsario.Model;
using obsario.Provider;
using ZendaNoFramework;

namespace obsario.Mobile.Core.ViewModels.Validation
{
    /// <summary>
    /// The expenses of one report waiting for the user's approval: approve or reject the report,
    /// refuse one expense, or hand the report over to another approver.
    /// </summary>
    public class ValidationExpenseListViewModel : BaseViewModel<ValidationExpenseListViewModel.NavigationParameter, ValidationExpenseListViewModel.NavigationResult>
    {
        public class NavigationParameter
        {
            public string CacheKey { get; set; }
            public string ReportName { get; set; }
            public int ReportId { get; set; }
            public int AffectedUserId { get; set; }
            public string AffectedUserName { get; set; }
            public string AdvancePaymentRequestCacheKey { get; set; }
            public string AdvancePaymentRequestUpdateCacheKey { get; set; }
            public long CompanyDeviseID { get; set; }
            public StatusCode ReportStatusCode { get; set; }
            public string ReportMasterType { get; set; }
        }

        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public string InfoTransfer { get; set; }
            public AdvancePaymentRequestUpdateDisplayModel AdvancePaymentRequestUpdate { get; set; }
        }

        [InjectField] private IAppManager appManager;
        [InjectField] private In2fContext context;
        [InjectField] private ConnectedUser connectedUser;
        [InjectField] private ExpenseApiClient expenseApi;

        private List<ExpenseDisplayModel> expenses = new List<ExpenseDisplayModel>();
        private MvxObservableCollection<ApprovalExpenseItem> _Expenses = new MvxObservableCollection<ApprovalExpenseItem>();
        private AdvancePaymentRequestDisplayModel advancePaymentRequest;
        private AdvancePaymentRequestUpdateDisplayModel advancePaymentRequestUpdate;
        private bool refusedSome;

        public MvxObservableCollection<ApprovalExpenseItem> Expenses
        {
            get => _Expenses;
            set
            {
                _Expenses = value;
                RaisePropertyChanged(() => Expenses);
                RaisePropertyChanged(() => TotalAmount);
            }
        }

        public string ReportName => Param?.ReportName;

        public string AffectedUserName => Param?.AffectedUserName;

        public string TotalAmount => expenses.Any()
            ? context.FormatAmount(connectedUser, expenses.Sum(e => e.AmountTTC ?? 0), expenses.First().Currency)
            : string.Empty;

        public bool ShowAdvancePaymentRequest => advancePaymentRequest != null;

        public string AdvancePaymentRequestAmount => advancePaymentRequest == null
            ? string.Empty
            : context.FormatAmount(connectedUser, advancePaymentRequestUpdate?.UpdatedAmount ?? advancePaymentRequest.Amount, advancePaymentRequest.Currency);

        /// <summary>
        /// Only a report still waiting for approval can be decided on.
        /// </summary>
        public bool CanDecide => Param != null && Param.ReportStatusCode < StatusCode.Approved;

        public ICommand Approve => new MvxCommand(() => close(ViewModelResult.Yes));

        public ICommand Reject => new MvxCommand(() => close(ViewModelResult.No));

        public ICommand RefuseExpense => new MvxCommand<ApprovalExpenseItem>(onRefuseExpense);

        public ICommand Transfer => new MvxCommand(onTransfer);

        public ICommand ShowFilter => new MvxCommand(() =>
            ShowViewModelForResult<ValidationExpenseListFilterViewModel, ValidationExpenseListFilterViewModel.NavigationResult>(r =>
            {
                if (r?.FilterModified == true)
                    close(ViewModelResult.NeedRefresh);
            }));

        protected override void StartSafeAsync()
        {
            Title = Param.ReportName;
            expenses = TempCache.Pull<List<ExpenseDisplayModel>>(Param.CacheKey) ?? new List<ExpenseDisplayModel>();
            advancePaymentRequest = TempCache.Pull<AdvancePaymentRequestDisplayModel>(Param.AdvancePaymentRequestCacheKey);
            advancePaymentRequestUpdate = TempCache.Pull<AdvancePaymentRequestUpdateDisplayModel>(Param.AdvancePaymentRequestUpdateCacheKey);

            refreshExpenses();
        }

        private void refreshExpenses()
        {
            Expenses = new MvxObservableCollection<ApprovalExpenseItem>(expenses.Select(toItem));
            RaisePropertyChanged(() => ShowAdvancePaymentRequest);
            RaisePropertyChanged(() => AdvancePaymentRequestAmount);
        }

        private ApprovalExpenseItem toItem(ExpenseDisplayModel e)
        {
            return new ApprovalExpenseItem
            {
                ExpenseBase = e,
                ID = e.ID,
                UniqueID = e.UniqueID,
                CategoryID = e.CategoryID,
                Date = e.Date?.ToShortDateString(),
                Line1 = string.IsNullOrEmpty(e.Description) ? e.CategoryName : e.Description,
                Amount = context.FormatAmount(connectedUser.CurrencyBeforeAmount, e.AmountTTC, e.Currency, false, "Default", "0.00"),
                IconGlyph = e.IconGlyph,
                IconBgColor = e.IconBgColor,
                IconTextColor = e.IconTextColor,
                IsReceipt = e.ReceiptCount > 0,
                IsNonRemboursable = !e.IsReimbursable,
                IsRefacturable = e.IsRebillable,
                IsAlert = e.Alerts?.Count > 0,
                IsIncomplete = e.IsIncomplete,
                ExpenseReportTypeID = e.ReportTypeID
            };
        }

        private async void onRefuseExpense(ApprovalExpenseItem item)
        {
            if (item == null || !CanDecide)
                return;

            var param = new ValidationExpenseRefusalViewModel.NavigationParameter
            {
                ExpenseId = item.ID,
                ExpenseName = item.Line1,
                ExpenseAmount = item.Amount,
                AffectedUserId = Param.AffectedUserId,
                IsPerdiem = item.ExpenseBase?.ExpensePerDiemID.HasValue == true,
                CacheKey = Param.CacheKey,
                ExpenseReportType = await expenseApi.GetExpenseReportType(item.ExpenseReportTypeID)
            };

            ShowViewModelForResult<ValidationExpenseRefusalViewModel, ValidationExpenseRefusalViewModel.NavigationParameter, ValidationExpenseRefusalViewModel.NavigationResult>(param, r =>
            {
                if (r?.result != ViewModelResult.Ok)
                    return;

                refusedSome = true;
                expenses.RemoveAll(e => e.ID == item.ID);
                InvokeOnMainThread(refreshExpenses);

                // With every expense refused there is nothing left to approve.
                if (!expenses.Any())
                    close(ViewModelResult.AllExpensesAreRefused);
            });
        }

        private void onTransfer()
        {
            var param = new TransferExpenseReportViewModel.NavigationParameter
            {
                reportId = Param.ReportId,
                ReportMasterType = Param.ReportMasterType
            };

            ShowViewModelForResult<TransferExpenseReportViewModel, TransferExpenseReportViewModel.NavigationParameter, TransferExpenseReportViewModel.NavigationResult>(param, r =>
            {
                if (r?.Result != ViewModelResult.Ok)
                    return;

                ReturnResult(new NavigationResult
                {
                    Result = ViewModelResult.Transfer,
                    InfoTransfer = appManager.Translate("REPORT_TRANSFERRED_TO").Replace("{{name}}", r.TransferUserName)
                });
            });
        }

        private void close(ViewModelResult result)
        {
            ReturnResult(new NavigationResult
            {
                Result = result,
                AdvancePaymentRequestUpdate = advancePaymentRequestUpdate
            });
        }

        public override void Cancel()
        {
            // Refused expenses changed the report, so the list behind reloads.
            if (refusedSome)
            {
                close(ViewModelResult.NeedRefresh);
                return;
            }

            base.Cancel();
        }
    }
}
