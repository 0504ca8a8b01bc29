/*
 * Screen that lets the user attach or detach manual advance payments on an expense report.
 * StartSafeAsync pulls the report from a cache key, queries the user's advance payment lists for
 * it, and wraps each list in an AdvancePaymentAffectationItem with its checked and editable state.
 * Validate sends every checked item to the manager as an affectation record, then returns the
 * count and summed balances. If the report is past Waiting, Validate closes with a cancel result
 * instead. The injected services live in static fields that the nested items also read when they
 * format amounts.
 */
namespace obsario.Mobile.Core.ViewModels.Report
{
    using obsario.Manager;
    using obsario.Model;
    using obsario.Mobile.Core.Helpers;
    using obsario.Provider;
    using obsario.Resources;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using ZendaNoFramework;
    using Acr.UserDialogs;

    public class ReportAdvancePaymentAffectationViewModel : BaseViewModel<ReportAdvancePaymentAffectationViewModel.NavigationParameter, ReportAdvancePaymentAffectationViewModel.NavigationResult>
    {
        #region Fields
        /// <summary>
        /// Filled by the framework through InjectField. Being static, these fields are shared with
        /// every AdvancePaymentAffectationItem.
        /// </summary>
        [InjectField]
        private static ConnectedUser connectedUser;

        [InjectField]
        private static IAppManager appManager;

        [InjectField]
        private static IAdvancePaymentManager advancePaymentManager;

        [InjectField]
        private static In2fContext context;

        private List<AdvancePaymentManualListModel> advancePaymentManualList;
        private ObservableCollection<AdvancePaymentAffectationItem> advancePaymentAffectations;
        /// <summary>
        /// Set in StartSafeAsync; Validate and every item depend on it.
        /// </summary>
        protected ExpenseReportModel expenseReport;
        #endregion

        #region Properties
        public ICommand Validate => new MvvmCross.Commands.MvxCommand(() =>
        {
            // Compares the numeric enum values. Any status above Waiting closes through OnClosing
            // with Cancel and saves nothing, while statuses at or below Waiting go on.
            if (((int)expenseReport.GetActualStatus()) > (int)StatusCode.Waiting)
            {
                OnClosing();
                return;
            }

            // An indeterminate progress dialog shows while linking and is disposed at the end of
            // the using block.
            using (var progress = UserDialogs.Instance.Progress(new ProgressDialogConfig
			{
				IsDeterministic = false,
				AutoShow = true,
				Title = string.Empty
			}))
            {

                // This is a deferred query, so the foreach, Count and both Sums each enumerate it
                // again and read IsAffected every time.
                var selectedAdvancePayments = AdvancePaymentAffectations.Where(l => l.IsAffected).Select(a => a.AdvancePaymentManualList);

                List<AdvancePaymentManualAffectationModel> advancePaymentAffected = new List<AdvancePaymentManualAffectationModel>();
                foreach( var i in selectedAdvancePayments)
                {
                    advancePaymentAffected.Add(new AdvancePaymentManualAffectationModel
                        {
                            ExpenseReportID = expenseReport.ID,
                            AffectationUserID = connectedUser.ID,
                            UniqueID = context.NewGuid(),
                            AffectationDate = DateTime.Now,
                            AdvancePaymentManualListID = i.ID,
                        });
                }

                // Only the checked lists are sent, together with the report ID.
                advancePaymentManager.LinkReportWithAdvanceManuals(new ReportIDModel { ID = expenseReport.ID }, advancePaymentAffected);

                // AdvanceAmount converts each balance with the first payment's rate, treating a
                // missing rate as 1, while CompanyAdvanceAmount sums the raw balances. For
                // example, balances 100 and 50 with rates 1.1 and none give 160 and 150.
                ReturnResult(new NavigationResult
                {
                    Result = ViewModelResult.Ok,
                    Count = selectedAdvancePayments.Count(),
                    AdvanceAmount = selectedAdvancePayments.Sum(a => a.Balance * (a.FirstAdvancePayment.UserDeviseConvRate ?? 1)),
                    CompanyAdvanceAmount = selectedAdvancePayments.Sum(a => a.Balance)
                });
            }
        });

        public List<AdvancePaymentManualListModel> AdvancePaymentManualList
        {
            get => advancePaymentManualList;
            set
            {
                advancePaymentManualList = value;
                RaisePropertyChanged(() => AdvancePaymentManualList);
            }
        }


        public ObservableCollection<AdvancePaymentAffectationItem> AdvancePaymentAffectations
        {
            get => advancePaymentAffectations;
            set
            {
                advancePaymentAffectations = value;
                RaisePropertyChanged(() => AdvancePaymentAffectations);
            }
        }

        /// <summary>
        /// ExpenseReportCacheKey is pulled to get the report. A ReportStatusCode of Validated makes
        /// the query ask for accounted lists.
        /// </summary>
        public class NavigationParameter
        {
            public string messageId { get; set; }
            public long UserID { get; set; }
            public string ExpenseReportCacheKey { get; set; }
            public StatusCode ReportStatusCode { get; set; }
        }

        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public int Count { get; internal set; }
            public decimal AdvanceAmount { get; internal set; }
            public decimal CompanyAdvanceAmount { get; internal set; }
        }


        /// <summary>
        /// One row per advance payment list. It keeps its own collection of titles of the reports
        /// linked to that advance, which OnAffect edits locally.
        /// </summary>
        public class AdvancePaymentAffectationItem : BaseViewModel
        {
            readonly AdvancePaymentManualListModel advancePaymentManualList;
            readonly ExpenseReportModel expenseReport;

            private ObservableCollection<CoreHelper.AdvancePaymentReportAffected> advancePaymentReportAffected;

            private bool canAffect;
            private bool isAffected;

            public AdvancePaymentManualListModel AdvancePaymentManualList => advancePaymentManualList;

            public AdvancePaymentAffectationItem(AdvancePaymentManualListModel advancePaymentManualList, ExpenseReportModel expenseReport)
            {
                this.expenseReport = expenseReport;
                this.advancePaymentManualList = advancePaymentManualList;
                // The collection is built before the notifications so that bindings see it filled.
                createAdvancePaymentReportAffectedItems();


                RaisePropertyChanged(() => AdvancePaymentManualList);
                RaisePropertyChanged(() => Amount);
                RaisePropertyChanged(() => Balance);
                RaisePropertyChanged(() => IsAffected);
                RaisePropertyChanged(() => CanAffect);
                RaisePropertyChanged(() => ShowComment);
            }

            /// <summary>
            /// Bound to the checkbox. It adds the current report when checked and absent, and
            /// removes it when unchecked and present, so repeating the same state does nothing. It
            /// then notifies, runs the iOS resize hook and lets the parent re-raise its collection.
            /// </summary>
            public ICommand OnAffect => new MvvmCross.Commands.MvxCommand<bool>((isChecked) =>
            {
                var item = AdvancePaymentReportAffected.FirstOrDefault(r => r.ExpenseReportID == expenseReport.ID);
                if (isChecked && item == null)
                {
                    // The title uses the same suffix that createAdvancePaymentReportAffectedItems
                    // puts on the current report.
                    AdvancePaymentReportAffected.Add(new CoreHelper.AdvancePaymentReportAffected { ExpenseReportID = expenseReport.ID, Title = $"{expenseReport.ReportNumber} : {expenseReport.Name} ({obsarioApp.CURRENT_EXPENSE_REPORT})" });
                }
                else if (!isChecked && item != null)
                {
                    AdvancePaymentReportAffected.Remove(item);
                }
                RaisePropertyChanged(() => AdvancePaymentReportAffected);
                RaisePropertyChanged(() => ShowAdvancePaymentReportAffected);

                IosResizeView?.Invoke();

                RaiseParent?.Invoke();
            });

            public ObservableCollection<CoreHelper.AdvancePaymentReportAffected> AdvancePaymentReportAffected
            {
                get => advancePaymentReportAffected;
                set
                {
                    advancePaymentReportAffected = value;
                    RaisePropertyChanged(() => AdvancePaymentReportAffected);
                    RaisePropertyChanged(() => ShowAdvancePaymentReportAffected);
                }
            }
            /// <summary>
            /// Needs a non-null collection; the constructor always sets one.
            /// </summary>
            public bool ShowAdvancePaymentReportAffected => AdvancePaymentReportAffected.Any();
            public bool ShowComment => !string.IsNullOrEmpty(AdvancePaymentManualList.FirstAdvancePayment.Comment);
            /// <summary>
            /// A null IsTimeout counts as false and gives gray.
            /// </summary>
            public string DateTextColor => advancePaymentManualList.IsTimeout ?? false ? CoreHelper.ColorDanger : CoreHelper.ColorGray;
            /// <summary>
            /// The first payment's amount is converted with its rate, 1 when missing, and shown
            /// with the symbol of its currency, or of currency 0 when none. For example, 200 at
            /// rate 1.5 shows 300.
            /// </summary>
            public string Amount => $"{obsarioApp.REPORT_ADVANCE_PAYMENT_TOTAL_AMOUNT}: {context.FormatAmount(connectedUser.CurrencyBeforeAmount, advancePaymentManualList.FirstAdvancePayment.Amount * (advancePaymentManualList.FirstAdvancePayment.UserDeviseConvRate ?? 1), appManager.GetDevise(advancePaymentManualList.FirstAdvancePayment.UserDeviseID ?? 0, false).Sigle, false)}";
            /// <summary>
            /// Uses the list's remaining balance with the first payment's rate and currency, as
            /// Amount does.
            /// </summary>
            public string Balance => $"{obsarioApp.REPORT_ADVANCE_PAYMENT_REMAINING_AMOUNT}: {context.FormatAmount(connectedUser.CurrencyBeforeAmount, advancePaymentManualList.Balance * (advancePaymentManualList.FirstAdvancePayment.UserDeviseConvRate ?? 1), appManager.GetDevise(advancePaymentManualList.FirstAdvancePayment.UserDeviseID ?? 0, false).Sigle, false)}";

            public bool CanAffect
            {
                get => canAffect;
                set
                {
                    canAffect = value;
                    RaisePropertyChanged(() => CanAffect);
                }
            }
            public bool IsAffected
            {
                get => isAffected;
                set
                {
                    isAffected = value;
                    RaisePropertyChanged(() => IsAffected);
                    RaisePropertyChanged(() => AffectedText);
                }
            }

            public string AffectedText => IsAffected ? obsarioApp.REPORT_ADVANCE_PAYMENT_DEALLOCATE_REPORT : obsarioApp.REPORT_ADVANCE_PAYMENT_ALLOCATE_REPORT;
            /// <summary>
            /// Set by the parent in StartSafeAsync to re-raise AdvancePaymentAffectations.
            /// </summary>
            public Action RaiseParent { get; internal set; }
            public Action IosResizeView { get; set; }

            void createAdvancePaymentReportAffectedItems()
            {
                var items = new List<CoreHelper.AdvancePaymentReportAffected>();
                foreach (var e in advancePaymentManualList.ReportsAffected)
                {
                    // Only the entry whose ID matches the open report gets the current-report
                    // suffix.
                    items.Add(new CoreHelper.AdvancePaymentReportAffected { ExpenseReportID = e.ID, Title = $"{e.ReportNumber} : {e.Name}" + (e.ID == expenseReport.ID ? " (" + obsarioApp.CURRENT_EXPENSE_REPORT + ")" : string.Empty) });
                }
                AdvancePaymentReportAffected = new ObservableCollection<CoreHelper.AdvancePaymentReportAffected>(items);
            }
        }
        #endregion

        public override void Prepare()
        {
            // Property change notifications are raised on the UI thread.
            ShouldAlwaysRaiseInpcOnUserInterfaceThread(true);
            Title = MobileStrings.EXPENSES_TO_CREATE;
        }


        protected override void StartSafeAsync()
        {
            expenseReport = Param.ExpenseReportCacheKey.Pull<ExpenseReportModel>();
            // Accounted is true only when the status passed in is Validated.
            AdvancePaymentManualList = advancePaymentManager.GetPunctualManualList(new AdvancePaymentManualQueryOptions
            {
                Accounted = Param.ReportStatusCode == StatusCode.Validated,
                UserID = Param.UserID,
                ReportID = expenseReport.ID
            });

            var list = new ObservableCollection<AdvancePaymentAffectationItem>();
            foreach (var item in AdvancePaymentManualList)
            {
                // A row starts checked when the list is already linked to this report. It is
                // editable only when the status is exactly Waiting, while Validate also saves for
                // statuses below Waiting.
                list.Add(new AdvancePaymentAffectationItem(item, expenseReport)
                {
                    IsAffected = item.ReportsAffected.Any(r => r.ID == expenseReport.ID),
                    CanAffect = expenseReport.GetActualStatus() == StatusCode.Waiting,
                    RaiseParent = () =>
                    {
                        RaisePropertyChanged(() => AdvancePaymentAffectations);
                    }
                });
            }

            AdvancePaymentAffectations = new ObservableCollection<AdvancePaymentAffectationItem>(list);
        }

        public override bool OnClosing()
        {
            // Closing always returns a Cancel result with no counts or amounts.
            ReturnResult(new NavigationResult
            {
                Result = ViewModelResult.Cancel,
            });

            return false;
        }
    }
}
