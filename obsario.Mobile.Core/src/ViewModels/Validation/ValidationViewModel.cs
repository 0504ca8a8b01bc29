/*
 * Drives the approval list. It fetches the elements waiting for approval and flags each one whose
 * ID comes back from GetReportIdsWithAiDocumentsAsync. It keeps the full result in allElements,
 * while Elements holds only the entries whose ReportMasterType matches Filter. Selecting an entry
 * fetches its expenses and caches them, together with any advance payment request and its update,
 * under fresh TempCache keys. It then opens ValidationExpenseListViewModel for a result, which
 * leads to an approval, a rejection through a comment prompt, a local removal or a reload. After a
 * successful approval or rejection, the item is removed from allElements and the filter runs again
 * so that both lists stay in step.
 */
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Core.Helpers;
using obsario.Model.Enum;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Resources;
using obsario.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using obsario.Lib;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
 using ZendaNoFramework;
 using obsario.Provider;
 using System.Collections.ObjectModel;

namespace obsario.Mobile.Core.ViewModels.Validation
{
    /// <summary>
    /// The generic argument types Param, which StartSafeAsync reads to choose the starting filter.
    /// </summary>
    public class ValidationViewModel : BaseViewModel<ValidationViewModel.NavigationParameter>
    {
        [InjectField]
        private ConnectedUser connectedUser;
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private In2fContext context;
        [InjectField]
        private ExpenseApiClient expenseApi;
        [InjectField]
        private ExpenseReportApiClient expenseReportApi;
        [InjectField]
        private IFileSystemService fs;

        /// <summary>
        /// Full unfiltered result of the last load. It stays null until the first load returns, so
        /// filterElement must not run before that.
        /// </summary>
        private List<ValidationItem> allElements;

        /// <summary>
        /// Filtered list bound to the view; filterElement replaces it with a new collection each
        /// time it runs.
        /// </summary>
        private ObservableCollection<ValidationItem> elements;
        public ObservableCollection<ValidationItem> Elements
        {
            get
            {
                return elements;
            }
            set
            {
                elements = value;
                // The empty-view flag follows every assignment, so the assigned collection must
                // not be null.
                ShowEmptyView = !elements.Any();
                RaisePropertyChanged(() => Elements);
            }
        }

        private bool showEmptyView;
        public bool ShowEmptyView
        {
            get
            {
                return showEmptyView;
            }
            set
            {
                if (showEmptyView != value)
                {
                    showEmptyView = value;
                    RaisePropertyChanged(() => ShowEmptyView);
                }
            }
        }

        /// <summary>
        /// The backing field starts true, so the view shows its loading state until the first load
        /// finishes.
        /// </summary>
        public bool Loading
        {
            get
            {
                return loading;
            }
            set
            {
                if (loading != value)
                {
                    loading = value;
                    RaisePropertyChanged(() => Loading);
                }
            }
        }
        private bool loading = true;

        private bool showNoInternetView;
        public bool ShowNoInternetView
        {
            get
            {
                return showNoInternetView;
            }
            set
            {
                if (showNoInternetView != value)
                {
                    showNoInternetView = value;
                    RaisePropertyChanged(() => ShowNoInternetView);
                }
            }
        }

        /// <summary>
        /// Both approval rights are needed; context is cast to MobileContext, so it must be that
        /// type at run time.
        /// </summary>
        public bool ShowMiddleBar
        {
            get
            {
                return ((MobileContext)context).Me.CanApprove && ((MobileContext)context).Me.CanApproveMissionOrder;
            }
        }

        /// <summary>
        /// Resolves ConnectedUser through DC on every read instead of using the injected
        /// connectedUser field.
        /// </summary>
        public string MyName
        {
            get
            {
                return DC.Resolve<ConnectedUser>().DisplayName();
            }
        }

        public string CompanyName
        {
            get
            {
                return ((MobileContext)context).Me.Company.Name;
            }
        }

        /// <summary>
        /// Reads the account through CoreHelper.Context rather than the injected context field.
        /// </summary>
        public string MissionOrdersTitle
        {
            get
            {
                return appManager.Translate(CoreHelper.Context.Me.Account.MissionOrderPluralNameTradCode);
            }
        }

        /// <summary>
        /// Only "MissionOrders" is handled separately; any other value shows the "Reports" entries
        /// (see filterElement).
        /// </summary>
        private string _Filter = "Reports";
        public string Filter
        {
            get
            {
                return _Filter;
            }
            // The new value is saved to AppSettings.ReportListFilter, and the empty-state text is
            // refreshed because it depends on the filter.
            set
            {
                if (_Filter != value)
                {
                    _Filter = value;
                    AppSettings.ReportListFilter = value;
                    RaisePropertyChanged(() => Filter);
                    RaisePropertyChanged(() => NothingToApproveText);
                    // Filtering is skipped while allElements is null (before the first load) or
                    // empty, because filterElement enumerates it.
                    if (allElements != null && allElements.Any())
                    {
                        InvokeOnMainThread(filterElement);
                    }
                }
            }
        }

        /// <summary>
        /// Gives the mission-order wording only for "MissionOrders"; every other filter value gets
        /// the report wording.
        /// </summary>
        public string NothingToApproveText
        {
            get
            {
                if (Filter == "MissionOrders")
                {
                    return appManager.Translate(MobileStrings.NO_ELEMENT_TO_APPROVE);
                }
                return appManager.Translate(MobileStrings.NOTHING_TO_APPROVE);
            }
        }

        /// <summary>
        /// Makes MvvmCross raise property-change notifications on the UI thread, since loads and
        /// API callbacks set properties from async code.
        /// </summary>
        public ValidationViewModel()
        {
            ShouldAlwaysRaiseInpcOnUserInterfaceThread(true);
        }

        /// <summary>
        /// Resets the view state and gives Elements an empty, non-null collection before any load
        /// runs.
        /// </summary>
        public void Init()
        {
            ShowEmptyView = false;
            Loading = true;
            Title = appManager.Translate("APPROVAL");
            Elements = new ObservableCollection<ValidationItem>();
        }

        /// <summary>
        /// A ReportType passed by navigation replaces the saved default filter. At this point
        /// allElements is still null, so the Filter setter does not filter yet.
        /// </summary>
        protected override void StartSafeAsync()
        {
            if (Param != null && ! string.IsNullOrEmpty(Param.ReportType))
            {
                Filter = Param.ReportType;
            }
            // Started without awaiting; loadElements catches its own errors and clears Loading
            // when it ends.
            loadElements();
        }

        /// <summary>
        /// Shared by the first start and by ReloadCommand. It resets the view flags, clears
        /// temporary files, fetches the elements and flags the AI ones. It then rebuilds
        /// allElements and applies the filter. Network failures switch to the no-internet view
        /// instead of an error.
        /// </summary>
        private async Task loadElements()
        {
            ShowEmptyView = false;
            Loading = true;
            ShowNoInternetView = false;

            // Clears "Temp/" files before every load, including each pull-to-refresh.
            deleteTemporaryFiles();

            var aiGeneratedReportsIds = new List<int>();
            try
            {
                var waitingElements = await expenseReportApi.GetElementWaitingApproval();
                if (waitingElements.Any())
                {
                    // IDs are cast to int because the AI lookup and the Contains test below take
                    // int values.
                    var waitingElementIds = waitingElements
                        .Select(item => (int)item.ID)
                        .ToList();

                    var reportsIdsWithAi = await expenseReportApi
                        .GetReportIdsWithAiDocumentsAsync(waitingElementIds);
                    aiGeneratedReportsIds = reportsIdsWithAi;

                    // Each display model becomes a ValidationItem; the last argument is true when
                    // its ID was in the AI list.
                    allElements = new List<ValidationItem>(
                        waitingElements.Select(r => ValidationItem.FromDisplayModel(
                            r,
                            context,
                            connectedUser,
                            appManager,
                            aiGeneratedReportsIds.Contains((int)r.ID)
                        ))
                    );
                    // Rebuilds Elements for the current filter. The result can be empty even when
                    // waitingElements is not, for example when every entry is a mission order
                    // while Filter is "Reports".
                    filterElement();
                    ShowEmptyView = !elements.Any();
                }
                else
                {
                    // Both lists are emptied so no item from an earlier load stays shown.
                    allElements = new List<ValidationItem>();
                    Elements = new ObservableCollection<ValidationItem>();
                    ShowEmptyView = true;
                }
            }
            catch (ObjectDisposedException)
            {
                // These three catches handle connectivity problems only: a disposed object, the
                // NoInternetNetwork error code, or a WebException thrown directly or wrapped one
                // level deep.
                ShowNoInternetView = true;
            }
            catch (obsarioException ex) when (ex.ErrorCode == obsarioErrorCode.NoInternetNetwork)
            {
                ShowNoInternetView = true;
            }
            catch (Exception ex) when (ex is System.Net.WebException || (ex.InnerException is System.Net.WebException))
            {
                ShowNoInternetView = true;
            }
            catch (Exception ex)
            {
                // Any other failure shows the generic internal-error toast, shows the empty view
                // and is logged.
                UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.InternalError)
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                }
                );
                ShowEmptyView = true;
                tracer.Error(ex, "");
            }
            finally
            {
                // Runs on success and on every caught failure, so the spinner never stays on.
                Loading = false;
            }
        }

        /// <summary>
        /// Deletes every file whose listed path starts with "Temp/". Any failure is logged and
        /// swallowed, so the load goes on regardless.
        /// </summary>
        private void deleteTemporaryFiles()
        {
            try
            {
                // The prefix test is case-sensitive, so a path such as "temp/x" is kept.
                var filesToDelete = fs.GetFileList(false).Where(s => s.StartsWith("Temp/"));
                foreach (var file in filesToDelete)
                {
                    fs.DeleteFile(file, false);
                }
            }
            catch (Exception ex)
            {
                tracer.Error("Error while deleting temporary files on mobile device : " + ex.Message);
            }
        }

        /// <summary>
        /// Precondition: allElements must be non-null. Example: Filter "MissionOrders" keeps only
        /// the MissionOrders entries, while Filter "Reports" or any other value keeps only the
        /// "Reports" entries. Entries with any other master type are never shown.
        /// </summary>
        private void filterElement()
        {
            var e = new List<ValidationItem>();
            if (Filter == "MissionOrders")
            {
                e = new List<ValidationItem>(allElements.Where(el => el.ReportMasterType == "MissionOrders").ToArray());
            }
            else
            {
                e = new List<ValidationItem>(allElements.Where(el => el.ReportMasterType == "Reports").ToArray());
            }

            Elements = new ObservableCollection<ValidationItem>(e);
            this.RaisePropertyChanged("Elements");

            // Clears the spinner, since this can be the last step of a load.
            Loading = false;
        }

        /// <summary>
        /// Sends the approval and confirms it with a success toast. It then drops the item from
        /// allElements and applies the filter again. A progress dialog stays open for the whole
        /// call.
        /// </summary>
        private async Task approve(ValidationItem item)
        {
            var pDlg = UserDialogs.Instance.Progress(new ProgressDialogConfig()
            {
                AutoShow = true,
                IsDeterministic = false,
                Title = string.Empty
            });
            try
            {
                // Only a mission order with exactly 2 validation steps left goes through
                // CompleteMissionOrder. A mission order with 3 steps left, or any report, is
                // validated toward NextStepID instead.
                if (item.ReportMasterType == "MissionOrders" && item.ValidationStepRemaining == 2)
                {
                    await expenseReportApi.CompleteMissionOrder(item.ID);
                }
                else
                {
                    await expenseReportApi.ValidateReport(item.ID, item.NextStepID);
                }

                // The translated text carries a "{{name}}" placeholder, which is replaced with the
                // item name.
                InvokeOnMainThread(() => {
                    UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate(Filter == "MissionOrders" ? "ELEMENT_APPROVE_SUCCESS" : "REPORT_APPROVE_SUCCESS").Replace("{{name}}", item.Name))
                    {
                        BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorSuccess),
                        Duration = ToastConfig.DefaultDuration
                    }
                    );
                });
                // Removing from allElements, not only from Elements, keeps the item hidden after
                // later filter changes.
                allElements.Remove(item);
                InvokeOnMainThread(filterElement);
                ShowEmptyView = !Elements.Any();
                return;
            }
            catch (obsarioException ex)
            {
                // Errors from the platform's own exception type show their message in an alert;
                // all other exceptions show a generic toast and go to HandleException.
                UserDialogs.Instance.Alert(new AlertConfig()
                {
                    Message = ex.Message,
                    OkText = appManager.Translate("OK"),
                    Title = appManager.Translate("ERROR")
                });
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.InternalError)
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                }
                );
                CoreHelper.HandleException(ex, true);
            }
            finally
            {
                // Closes the progress dialog on success and on failure alike.
                pDlg.Dispose();
            }
        }

        /// <summary>
        /// Asks for a rejection reason. OK with text sends the rejection, and Cancel does nothing.
        /// OK with empty text shows a notice whose dismissal reopens this same prompt, so a
        /// rejection cannot go out without a reason.
        /// </summary>
        private void reject(ValidationItem item)
        {
            UserDialogs.Instance.Prompt(new PromptConfig()
            {
                InputType = InputType.Default,
                IsCancellable = true,
                Title = item.Name,
                OkText = appManager.Translate(Filter == "MissionOrders" ? "ELEMENT_REJECT" : "REPORT_REJECT"),
                CancelText = appManager.Translate("CANCEL"),
                Placeholder = appManager.Translate("REPORT_REJECT_COMMENT"),
                Message = appManager.Translate(Filter == "MissionOrders" ? "ELEMENT_REJECT_QUESTION" : "REPORT_REJECT_QUESTION").Replace("{{name}}", item.Name),
                OnAction = (r) =>
                {
                    // r.Text must be non-empty here; whitespace alone still counts as a reason.
                    if (r.Ok && !string.IsNullOrEmpty(r.Text))
                    {
                        reject(item, r.Text);
                    }
                    else if (r.Ok && string.IsNullOrEmpty(r.Text))
                    {
                        UserDialogs.Instance.Alert(new AlertConfig()
                        {
                            Title = appManager.Translate(Filter == "MissionOrders" ? "ELEMENT_REJECT" : "REPORT_REJECT"),
                            OkText = appManager.Translate("OK"),
                            Message = Filter == "MissionOrders" ? MobileStrings.ELEMENT_REJECT_WITHOUT_REASONS : MobileStrings.REPORT_REJECT_WITHOUT_REASONS,
                            OnAction = () =>
                            {
                                // Re-entering the prompt overload restarts the flow with a fresh,
                                // empty prompt.
                                reject(item);
                            }
                        });
                    }
                }
            });
        }

        /// <summary>
        /// Sends the rejection with the user's reason. On success it shows a warning-coloured
        /// toast, then drops the item from allElements and applies the filter again.
        /// </summary>
        private async Task reject(ValidationItem item, string reason)
        {
            var pDlg = UserDialogs.Instance.Progress(new ProgressDialogConfig()
            {
                AutoShow = true,
                IsDeterministic = false,
                Title = string.Empty
            });
            try
            {
                // The same call is used for reports and mission orders; only the texts depend on
                // Filter.
                await expenseReportApi.RejectReport(item.ID, reason);
                UserDialogs.Instance.ToastOBSARIOCustom(new ToastConfig(appManager.Translate(Filter == "MissionOrders" ? "ELEMENT_REJECT_SUCCESS" : "REPORT_REJECT_SUCCESS").Replace("{{name}}", item.Name))
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorWarning),
                    Duration = ToastConfig.DefaultDuration
                }
                );
                allElements.Remove(item);
                InvokeOnMainThread(filterElement);
                ShowEmptyView = !Elements.Any();
            }
            catch (obsarioException ex)
            {
                UserDialogs.Instance.Alert(new AlertConfig()
                {
                    Message = ex.Message,
                    OkText = appManager.Translate("OK"),
                    Title = appManager.Translate("ERROR")
                });
            }
            catch (Exception ex)
            {
                // Unlike approve, unexpected errors here are only logged through tracer.
                UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.InternalError)
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                }
                );
                tracer.Error(ex, "");
            }
            finally
            {
                pDlg.Dispose();
            }
        }

        /// <summary>
        /// A new command instance is built on every read; it opens the account screen.
        /// </summary>
        public IMvxCommand AvatarClick
        {
            get
            {
                return new MvxCommand(() => ShowViewModel<Main.MyAccountViewModel>());
            }
        }

        /// <summary>
        /// showExpenses is started without awaiting, and it handles its own errors.
        /// </summary>
        public virtual MvxCommand<ValidationItem> ItemSelected
        {
            get
            {
                return new MvxCommand<ValidationItem>((item) =>
                {
                    showExpenses(item);
                });
            }
        }

        public virtual bool IsRefreshing
        {
            get
            {
                return _isRefreshing;
            }
            set
            {
                _isRefreshing = value;
                RaisePropertyChanged(()=>IsRefreshing);
            }
        }

        private bool _isRefreshing;

        /// <summary>
        /// Wraps loadElements with IsRefreshing so that a pull-to-refresh indicator stays on until
        /// the load task ends.
        /// </summary>
        public ICommand ReloadCommand
        {
            get
            {
                return new MvxCommand(async () => {
                    IsRefreshing = true;
                    await loadElements();
                    IsRefreshing = false;
                });
            }
        }

        /// <summary>
        /// Fetches the selected entry's expenses and caches the data under fresh keys. It then
        /// opens the expense list for a result, which onReportResult handles. Failures are
        /// reported, and the list stays in place.
        /// </summary>
        private async Task showExpenses(ValidationItem item)
        {
            var pDlg = UserDialogs.Instance.Progress(new ProgressDialogConfig()
            {
                AutoShow = true,
                IsDeterministic = false,
                Title = string.Empty
            });
            try
            {
                // The first flag is true when any one of the four analytics filters is on, for
                // example when only ApprovalFilterProject is set. Guests use a separate flag.
                var result = await expenseApi.GetExpenses(item.ID, AppSettings.ApprovalFilterClient || AppSettings.ApprovalFilterCostCenter || AppSettings.ApprovalFilterProject || AppSettings.ApprovalFilterOtherAnalytics, AppSettings.ApprovalFilterGuests);
                // The expense list is handed over through TempCache under this key rather than
                // inside the navigation parameter.
                var cacheKey = context.NewGuid();
                TempCache.Push(cacheKey, result);

                //ADVANCE PAYMENT REQUEST
                AdvancePaymentRequestDisplayModel advancePaymentRequest = null;
                AdvancePaymentRequestUpdateDisplayModel advancePaymentRequestUpdate = null;
                // Construire AdvancePaymentRequest
                if (item.AdvanceRequestAmount != null && item.AdvancePaymentRequestActivated == true)
                {
                    // Built only when an amount exists and AdvancePaymentRequestActivated is
                    // exactly true; a null activation counts as off.
                    advancePaymentRequest = new AdvancePaymentRequestDisplayModel()
                    {
                        Amount = item.AdvanceRequestAmount,
                        Comment = item.AdvanceRequestComment,
                        Currency = item.AdvanceRequestCurrency
                    };

                    // Construire AdvancePaymentRequestUpdate si présent
                    if (item.AdvanceRequestUpdatedAmount != null)
                    {
                        // An update exists only inside an active request. A missing date falls
                        // back to DateTime.MinValue and a missing user ID falls back to 0.
                        advancePaymentRequestUpdate = new AdvancePaymentRequestUpdateDisplayModel()
                        {
                            UpdatedAmount = item.AdvanceRequestUpdatedAmount,
                            UpdatedComment = item.AdvanceRequestUpdatedComment,
                            UpdatedDate = item.AdvanceRequestUpdatedDate ?? DateTime.MinValue,
                            Currency = item.AdvanceRequestCurrency,
                            UpdatedByID = item.AdvanceRequestUpdatedByID ?? 0
                        };
                    }
                }

                // Mettre en cache les deux objets
                var advanceCacheKey = context.NewGuid();
                // Both keys are pushed even when their values are null, so the next screen always
                // gets two keys to look up.
                var updateCacheKey = context.NewGuid();
                TempCache.Push(advanceCacheKey, advancePaymentRequest);
                TempCache.Push(updateCacheKey, advancePaymentRequestUpdate);

                // AffectedUserID must have a value; if it does not, .Value throws and the general
                // catch shows the internal-error toast.
                var param = new ValidationExpenseListViewModel.NavigationParameter()
                {
                    CacheKey = cacheKey,
                    ReportName = item.Name,
                    ReportId = (int)item.ID,
                    AffectedUserId = item.AffectedUserID.Value,
                    AffectedUserName = item.UserName,
                    AdvancePaymentRequestCacheKey = advanceCacheKey,
                    AdvancePaymentRequestUpdateCacheKey = updateCacheKey,
                    CompanyDeviseID = item.CompanyDeviseID,
                    ReportStatusCode = item.StatusCode,
                    ReportMasterType = item.ReportMasterType,
                };
                
                // The callback receives the result of the expense list screen and passes it on
                // together with the selected item.
                ShowViewModelForResult<ValidationExpenseListViewModel, ValidationExpenseListViewModel.NavigationParameter, ValidationExpenseListViewModel.NavigationResult>(param, r => {
                    onReportResult(r, item);
                });
            }
            catch (obsarioException ex)
            {
                UserDialogs.Instance.Alert(new AlertConfig()
                {
                    Message = ex.Message,
                    OkText = appManager.Translate("OK"),
                    Title = appManager.Translate("ERROR")
                });
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.InternalError)
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                }
                );
                // After a failure here, the empty view is shown even though the list may still
                // hold items.
                ShowEmptyView = true;
                tracer.Error(ex, "");
            }
            finally
            {
                pDlg.Dispose();
            }
        }

        /// <summary>
        /// Turns the expense screen's result into an action on the item and delays it so that it
        /// does not clash with the return animation.
        /// </summary>
        private void onReportResult(ValidationExpenseListViewModel.NavigationResult r, ValidationItem item)
        {
            // Yes approves and No opens the reject prompt. AllExpensesAreRefused drops the item
            // locally, and NeedRefresh reloads.
            Action action = () => {
                if (r.Result == ViewModelResult.Yes)
                {
                    approve(item);
                }
                else if (r.Result == ViewModelResult.No)
                {
                    reject(item);
                }
                else if (r.Result == ViewModelResult.AllExpensesAreRefused)
                {
                    // This edits only the shown collection; allElements and the server are not
                    // touched.
                    Elements.Remove(item);
                    ShowEmptyView = !Elements.Any();
                    RaisePropertyChanged(() => Elements);
                }
                else if (r.Result == ViewModelResult.NeedRefresh)
                {
                    ReloadCommand.Execute(null);
                }

                // Checked outside the else-if chain; a Transfer result reloads the list and shows
                // r.InfoTransfer in an info toast.
                if (r.Result == ViewModelResult.Transfer)
                {
                    ReloadCommand.Execute(null);
                    UserDialogs.Instance.Toast(new ToastConfig(r.InfoTransfer)
                    {
                        BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorInfo),
                        Duration = ToastConfig.DefaultDuration
                    });
                }
                //Update des données AdvancePaymentRequestUpdate après appel au WebService "ValidateExpenseReport"
                if (r.AdvancePaymentRequestUpdate != null)
                {
                    // Stores the updated advance payment values on the item, so reopening it
                    // caches the latest update rather than the old one.
                    item.AdvanceRequestUpdatedAmount = r.AdvancePaymentRequestUpdate.UpdatedAmount;
                    item.AdvanceRequestUpdatedComment = r.AdvancePaymentRequestUpdate.UpdatedComment;
                    item.AdvanceRequestUpdatedDate = r.AdvancePaymentRequestUpdate.UpdatedDate;
                    item.AdvanceRequestUpdatedByID = r.AdvancePaymentRequestUpdate.UpdatedByID;
                }
            };

            //On ajoute un petit délai sur Android pour eviter qu'il y ait un conflit entre l'animation et l'apparition
            //de la popup de confirmation, ce qui cause un souci lors du retour au listing.
            if (context.Platform == obsarioPlatform.Droid)
            {
                // This waits synchronously and then runs the action on the calling thread; the
                // other platforms use a continuation dispatched to the main thread.
                Task.Delay(500).Wait();
                action.Invoke();
            }
            else
            {
                // On other platforms the action is dispatched to the main thread after 250 ms.
                Task.Delay(250).ContinueWith(t => InvokeOnMainThread(action));
            }
        }

        /// <summary>
        /// Sent by the screens that open this one to choose the starting list.
        /// </summary>
        public class NavigationParameter
        {
            /// <summary>
            /// "MissionOrders" opens the mission order list and any other non-empty value selects
            /// the report list. A null or empty value keeps the default filter.
            /// </summary>
            public string ReportType { get; set; }
        }
    }
}
