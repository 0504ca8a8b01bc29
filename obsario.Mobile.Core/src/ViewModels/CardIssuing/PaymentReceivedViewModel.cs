/*
 * Shows a received card payment and lets the user file it as a new expense, either in a newly
 * created report or in one of up to three open reports. On start, the payment is taken out of
 * TempCache under the key passed in the navigation parameter, the report types are fetched and the
 * open reports are loaded. Both entry points, newReport and a report item's command, run the OCR
 * camera assistant through runOcrFromCamera. When the assistant finds a category,
 * createNewExpenseOfCategory pushes the payment back into TempCache. If the screen was opened from
 * a notification, it then opens the expense editor. Otherwise it returns a NavigationResult to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Provider;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Core.ViewModels.Report;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
    public class PaymentReceivedViewModel : BaseViewModel<PaymentReceivedViewModel.NavigationParameter, PaymentReceivedViewModel.NavigationResult>
    {
        /// <summary>
        /// Starts true so the screen shows loading until loadLastThreeOpenedReports finishes and
        /// clears it.
        /// </summary>
        private bool _Loading = true;
        [InjectField] private IAppManager appManager;
        [InjectField] private In2fContext context;
        [InjectField] private ConnectedUser connectedUser;
        [InjectField] private IReportManager reportManager;
        [InjectField] private Services.IAvailableAccountService availableAccountService;
        /// <summary>
        /// Compared with connectedUser.AccountID to decide whether the French hint and alert texts
        /// below are rewritten.
        /// </summary>
        private const int MelnotraAccountID = 34425;

        private int tickCountPicture;
        private CardTransactionPaymentDetail paymentReceived;
        private List<ExpenseReportTypeModel> reportTypes;
        private ObservableCollection<ReportItem> _openedReports;


        public string PaymentValueDateTime
        {
            get
            {
                if (paymentReceived is null) { return null; }
                // Only the date-and-time part in parentheses is capitalized, not the
                // DESCRIPTION_ME prefix. The time format H'h'mm renders 9:05 as "9h05".
                return Resources.obsarioApp.DESCRIPTION_ME + ' ' + (paymentReceived.ValueDate.ToString("dddd dd MMMM yyyy") + " " + Resources.obsarioApp.AT + " " + paymentReceived.ValueDate.ToString("H'h'mm")).CapitalizeFirstLetter();
            }
        }

        public string PaymentAmount
        {
            get
            {
                if (paymentReceived is null) { return null; }
                // If no currency matches OriginalCurrencyId, devise is null and is passed to
                // FormatAmount as is.
                var devise = appManager.Devises.FirstOrDefault(d => d.ID == paymentReceived.OriginalCurrencyId)?.Sigle;
                return context.FormatAmount(connectedUser, paymentReceived.OriginalAmount, devise);
            }
        }

        public virtual string ReportSampleName
        {
            // A literal "\W" in the template is swapped for "<w>" before "WW" is replaced by the
            // week number, then swapped back. For example, "\WW" becomes "<w>W", contains no "WW",
            // and is restored to "\WW".
            get { string dateFormat = "MMMM yyyy"; var name = string.Format(CoreHelper.MobileStrings("NEW_REPORT_OR_EXPENSE_REPORT_SAMPLE"), DateTime.Today.ToString(dateFormat).CapitalizeFirstLetter()); return name.Replace("\\W", "<w>").Replace("WW", DateTimeHelper.Week(DateTime.Today).ToString()).Replace("<w>", "\\W"); }
        }

        public string NewReportHint
        {
            get { return Resources.MobileStrings.NEW_REPORT_OR_EXPENSE_REPORT_HINT; }
        }

        public string NewElementText
        {
            get { return Resources.obsarioApp.REPORT_NEW; }
        }

        public string PaymentMerchant
        {
            get { return paymentReceived?.MerchantInfo; }
        }

        public string PaymentCardInfo
        {
            get { return paymentReceived?.PaymentMethodName; }
        }

        public bool Loading
        {
            get { return _Loading; }
            set
            {
                if (_Loading == value) { return; }
                _Loading = value;
                RaisePropertyChanged(() => Loading);
            }
        }

        public ObservableCollection<ReportItem> OpenedReports
        {
            get { return _openedReports; }
            set
            {
                // Unlike Loading, this setter has no equality check, so every assignment raises a
                // change notification.
                _openedReports = value;
                RaisePropertyChanged(() => OpenedReports);
            }
        }

        public class NavigationParameter
        {
            /// <summary>
            /// Chooses the routing after OCR: from a notification, the expense editor opens here;
            /// otherwise the result is returned to the caller.
            /// </summary>
            public bool FromNotification { get; set; }
            /// <summary>
            /// The TempCache key that getPaymentReceived pulls and then clears.
            /// </summary>
            public string PaymentReceivedKey { get; set; }
        }

        public class NavigationResult
        {
            public int CategoryID { get; set; }
            public int ReportID { get; set; }
            public string ReportUniqueID { get; set; }
            public bool ApplyOcrResult { get; set; }
            public string DocumentID { get; set; }
            public List<string> AdditionalReceipts { get; set; }
            public string PaymentReceivedKey { get; set; }
            /// <summary>
            /// The fields mirror ExpenseEditViewModel.NavigationParameter, so the caller can open
            /// the editor with the same data.
            /// </summary>
            public string? ExpenseCacheKey { get; internal set; }
        }

        public IMvxCommand NewReportComfirmed
        {
            get
            {
                // Each read of the property builds a new command that runs newReport.
                return new MvxCommand(() =>
                {
                    newReport();
                });
            }
        }

        protected override void StartSafeAsync()
        {
            this.Title = Resources.MobileStrings.ADD_EXPENSE;
            // The payment is read before the report list loads, so the payment getters have data
            // once Loading turns false.
            getPaymentReceived();

            this.reportTypes = reportManager.GetReportTypes(true);
            loadLastThreeOpenedReports();
        }
        private void getPaymentReceived()
        {
            // The entry is pulled and then cleared, so the key passed in can be consumed only
            // once.
            paymentReceived = TempCache.Pull<CardTransactionPaymentDetail>(Param.PaymentReceivedKey);
            TempCache.ClearForKey(Param.PaymentReceivedKey);

        }
        protected void loadLastThreeOpenedReports()
        {
            // Only reports from the last 36 months are queried, and at most three open ones are kept.
            var peridsFilter = new PeriodsFilter(CoreHelper.MobileStrings("REPORTS_PERIOD_FILTER_3_YEAR"), DateTime.Now.AddMonths(-36));
            var queryOptions = new ExpenseReportQueryOptions()
            {
                IncludeDeleted = false,
                UserID = connectedUser.ID,
                DateMin = peridsFilter.MinDate,
                ReportMasterType = ExpenseReportReportMasterType.Reports.ToString()
            };

            // recuperer les dernieres notes de frais
            var totalItems = reportManager.GetModels(queryOptions)
                                .Select(r => ReportItem.FromDisplayModel(r, this.context, this.connectedUser, appManager))
                                .ToList()
                                .Where(r => r.StatusCode == StatusCode.InProcess)
                                .Take(3)
                                .ToList();
            foreach (var item in totalItems)
            {
                // onNewExpense returns a Task that the MvxCommand does not await, and it receives
                // only the ID so it can look the item up again.
                item.Command = new MvxCommand(() => onNewExpense(item.ID));
            }
            OpenedReports = new MvxObservableCollection<ReportItem>(totalItems);

            Loading = false;
        }
        private void newReport()
        {
            try
            {
                // Guards come in a fixed order: a missing type list, then a blocked company
                // change, then a blocked profile change, each ending in an alert.
                if (reportTypes == null)
                {
                    UserDialogs.Instance.Alert(new AlertConfig() { OkText = appManager.Translate("OK"), Message = appManager.Translate("NO_REPORT_TYPE_AVAILABLE_V2") });
                    return;
                }

                if (connectedUser.ScheduledCompanyChange != null && connectedUser.ScheduledCompanyChange.IsNewReportBlocked)
                {
                    var resourceIdentifier = connectedUser.ScheduledCompanyChange.IsPlannedDateExpired ? "REPORT_ADD_BLOCKED_BY_SCHEDULED_COMPANY_CHANGE_WITH_EXPIRED_DATE" : "REPORT_ADD_BLOCKED_BY_SCHEDULED_COMPANY_CHANGE";
                    // First throws if no date format matches DateFormatID, and the catch below
                    // passes that exception to HandleException.
                    var dateFormat = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID);
                    var message = string.Format(appManager.Translate(resourceIdentifier), connectedUser.ScheduledCompanyChange.PlannedDate.ToString(dateFormat.Format), connectedUser.ScheduledCompanyChange.NewCompanyName);
                    UserDialogs.Instance.Alert(new AlertConfig() { OkText = appManager.Translate("OK"), Message = message });
                    return;
                }
                if (connectedUser.ScheduledProfileChange != null && connectedUser.ScheduledProfileChange.IsNewReportBlocked)
                {
                    var resourceIdentifier = connectedUser.ScheduledProfileChange.IsPlannedDateExpired ? "REPORT_ADD_BLOCKED_BY_SCHEDULED_PROFILE_CHANGE_WITH_EXPIRED_DATE" : "REPORT_ADD_BLOCKED_BY_SCHEDULED_PROFILE_CHANGE";
                    var dateFormat = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID);
                    var message = string.Format(appManager.Translate(resourceIdentifier), connectedUser.ScheduledProfileChange.PlannedDate.ToString(dateFormat.Format), appManager.Translate(connectedUser.ScheduledProfileChange.NewUserProfileTradCode));
                    UserDialogs.Instance.Alert(new AlertConfig() { OkText = appManager.Translate("OK"), Message = message });
                    return;
                }

                // Keeps types that are allowed, have CanCreateReport set to true (a null value
                // counts as false) and belong to the Reports master type.
                var types = reportTypes
                    .Where(r => r.Allowed && r.CanCreateReport.GetValueOrDefault() && r.MasterType == ReportMasterType.Reports.ToString())
                    .ToList();

                if (types.Count > 1)
                {
                    string hint = appManager.Translate("EXPENSE_CATEGORY_REPORT_HINT_V2");
                    if (connectedUser.AccountID == MelnotraAccountID)
                    {
                        // Longer phrases are replaced first, so "Choisissez un modèle" becomes
                        // "Choisissez un approbateur" before the single word "modèle" would be
                        // changed.
                        hint = hint
                                .Replace("Choisissez un type de note de frais", "Choisissez un approbateur")
                                .Replace("Choisissez un modèle", "Choisissez un approbateur")
                                .Replace("Modèle", "Choix d'approbateur")
                                .Replace("modèle", "choix d'approbateur")
                                .Replace("Modèles", "Choix d'approbateur")
                                .Replace("modèles", "choix d'approbateur");
                    }
                    UserDialogs.Instance.ActionSheet(new ActionSheetConfig()
                    {
                        Title = hint,
                        Options = types
                            .Select(a => new ActionSheetOption(appManager.Translate(a.TradCode), () =>
                            {
                                // The discard starts report creation and OCR without awaiting, so
                                // the action sheet callback returns at once.
                                _ = newReportAsync(a.ID);

                            })).ToList(),
                        Destructive = new ActionSheetOption(appManager.Translate("CANCEL"))
                    });
                }
                else if (types.Count == 1)
                    _ = newReportAsync(types[0].ID);
                else
                {
                    string message = appManager.Translate("NO_REPORT_TYPE_AVAILABLE_V2");
                    if (connectedUser.AccountID == MelnotraAccountID)
                    {
                        // As above, the full "Choisissez un type de note de frais" phrase is
                        // replaced before the shorter type phrases.
                        message = message
                                .Replace("Choisissez un type de note de frais", "Choisissez un approbateur")
                                .Replace("Type de note de frais", "Choix d'approbateur")
                                .Replace("type de note de frais", "choix d'approbateur")
                                .Replace("Types de note de frais", "Choix d'approbateur")
                                .Replace("types de note de frais", "choix d'approbateur")
                                .Replace("Type de notes de frais", "Choix d'approbateur")
                                .Replace("type de notes de frais", "choix d'approbateur")
                                .Replace("Types de notes de frais", "Choix d'approbateur")
                                .Replace("types de notes de frais", "choix d'approbateur");
                    }
                    UserDialogs.Instance.Alert(new AlertConfig() { OkText = appManager.Translate("OK"), Message = message });

                }
            }
            catch (Exception x)
            {
                LogSelf();
                CoreHelper.HandleException(x);
            }
        }
        private async Task newReportAsync(int reportTypeID)
        {
            DC.Resolve<SharedReceiptHandler>();
            // The report is created but not saved here. runOcrFromCamera saves it only when OCR
            // returns a category, so a cancelled capture persists nothing.
            var report = createReport(reportTypeID);
            await runOcrFromCamera(report);
        }

        private ExpenseReportModel createReport(int reportTypeID)
        {
            // Passes the real user's ID as representative when the account service reports one;
            // otherwise it passes null.
            var representantId = availableAccountService.GetRealUser()?.UserID;

            // A missing CompanyID is sent as 0.
            return reportManager.CreateReport(connectedUser.ID, representantId, connectedUser.CompanyID ?? default, reportTypeID, false);
        }
        private async Task onNewExpense(long reportID)
        {
            // Re-reads the item by ID and stops quietly if it is no longer in OpenedReports.
            var item = OpenedReports.FirstOrDefault(r => r.ID == reportID);
            if (item == null) { return; }
            if (item.StatusCode > StatusCode.InProcess)
            {
                UserDialogs.Instance.Alert(new AlertConfig() { Message = appManager.Translate("EXPENSE_DISABLED_SUBMITTED"), OkText = appManager.Translate("OK") });
                return;
            }

            var report = reportManager.Get((int)reportID);

            // The != true test blocks both false and null, and the alert text depends on whether
            // the report is a mission order.
            if (report.ReportTypeAllowExpenseCreation != true)
            {
                UserDialogs.Instance.Alert(new AlertConfig()
                {
                    Message = appManager.Translate(report.ReportMasterType == ExpenseReportReportMasterType.MissionOrders.ToString() ? "EXPENSE_CREATION_NOT_ALLOWED_MISSION_ORDER_V2" : "EXPENSE_CREATION_NOT_ALLOWED_V2"),
                    OkText = appManager.Translate("OK")
                });
                return;
            }


            // Environment.TickCount counts milliseconds, and 0 means no capture yet. If the last
            // capture started at 50000 and the time is now 50600, then 50000 > 49600 and the tap
            // is ignored.
            if (tickCountPicture != 0 && tickCountPicture > Environment.TickCount - 1000) { return; } // le picture taker fait des conneries si on le relance juste après...

            var success = CoreHelper.ValidateArchivingInfos(() => Close(this));
            if (!success) { return; }

            // The timestamp is taken only after archiving validation passes, so a refused
            // validation does not start the one-second window.
            tickCountPicture = Environment.TickCount;

            try
            {
                await runOcrFromCamera(report);
            }
            catch (Exception x)
            {
                LogSelf();
                CoreHelper.HandleException(x);
            }
        }

        private async Task runOcrFromCamera(ExpenseReportModel report)
        {
            var ocrAssistant = DC.Resolve<OcrAssistant>();
            // The assistant receives the report's type ID. A null result, or one without a
            // category, ends the flow with nothing saved.
            var result = await ocrAssistant.RunAsync(report.ExpenseReportTypeID);

            if (result != null)
            {
                // continue only if a category has been found
                if (result.ExpenseCategoryID.HasValue)
                {
                    // the report must be registered
                    if (report.ID == 0)
                    {
                        this.reportManager.Save(report);
                    }
                    // then continue
                    createNewExpenseOfCategory(report, result.ExpenseCategoryID.Value);
                }
            }
        }

        public override void Cancel()
        {
            // When opened from a notification, the main view is shown before the base cancel runs.
            if (Param.FromNotification)
                NavigateToMainView();

            base.Cancel();
        }

        private void createNewExpenseOfCategory(ExpenseReportModel report, int categoryID, List<string>? additionalReceipts = null, string? expenseCacheKey = null)
        {
            // The payment goes back into TempCache under a new key for the next screen. Both
            // callers here pass only report and category, so AdditionalReceipts and
            // ExpenseCacheKey stay null.
            string paymentCacheKey = TempCache.Push(paymentReceived);

            // Navigation runs in a continuation 250 ms later instead of directly inside the OCR
            // flow.
            Task.Delay(250).ContinueWith(t =>
                  {
                      if (Param.FromNotification)
                      {
                          var parameter = new ExpenseEditViewModel.NavigationParameter
                          {
                              CategoryID = categoryID,
                              ReportID = report.ID,
                              ReportUniqueID = report.UniqueID,
                              ApplyOcrResult = AppSettings.OcrEnabled,
                              DocumentID = CoreHelper.OcrDocumentID,
                              AdditionalReceipts = additionalReceipts,
                              PaymentReceivedKey = paymentCacheKey,
                              ExpenseCacheKey = string.IsNullOrEmpty(expenseCacheKey) ? (string?)null : expenseCacheKey,
                          };
                          // Whatever the editor returns, the report editor for this report is
                          // opened afterwards.
                          this.ShowViewModelForResult<ExpenseEditViewModel, ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>(parameter, _ =>
                          {
                              navigateToReportEdit(report.ID);
                          });

                      }
                      else
                      {
                          // Without a notification, the category and report data go back to the
                          // view model that opened this screen.
                          this.ReturnResult(new NavigationResult
                          {
                              CategoryID = categoryID,
                              ReportID = report.ID,
                              ReportUniqueID = report.UniqueID,
                              ApplyOcrResult = AppSettings.OcrEnabled,
                              DocumentID = CoreHelper.OcrDocumentID,
                              AdditionalReceipts = additionalReceipts,
                              PaymentReceivedKey = paymentCacheKey,
                              ExpenseCacheKey = string.IsNullOrEmpty(expenseCacheKey) ? (string?)null : expenseCacheKey
                          });
                      }
                  });
        }

        private void navigateToReportEdit(int reportTypeID)
        {
            // The caller passes report.ID, which becomes the report editor's ID. Cancelling that
            // editor is set to lead to the main view.
            var param = new ReportEditViewModel.NavigationParameter
            {
                ID = reportTypeID,
                ShouldNavigateToMainViewWhenCancel = true,
            };
            this.ShowViewModel<ReportEditViewModel, ReportEditViewModel.NavigationParameter>(param);
            // This screen closes right after the report editor is requested, so going back does
            // not return here.
            this.Close(this);
        }

    }
}
