/*
 * Drives the report edit screen's actions: reporting card-transaction errors on submit, recalling
 * and deleting the report, and opening the screens that edit or create expenses (manual, OCR,
 * pending, per diem) or handle advance payments. Most paths call saveReport before navigating
 * away, so pending edits to the shared report field persist before another view model takes over.
 * Child screens return through result callbacks such as onExpenseEditResult, which update the
 * shared _expenses list. Changes that touch stored data end with RequestSync, and onSyncDone then
 * reloads the whole screen from the report ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Timers;
using Acr.UserDialogs;
using ZendaNoFramework.Common;
using ZendaNoFramework.Common.Helpers;
using ZendaNoFramework.Core;
using ZendaNoFramework.Core.ViewModels;
using ZendaNoFramework.UI;
using Humanizer;
using MvvmCross;
using obsario.AF;
using obsario.Connectivity;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.EvaluationRights;
using obsario.Model.Enums.Capability;
using obsario.Model.Exceptions.CardIssuing;
using obsario.Model.Helpers;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Sync;
using obsario.Provider;
using obsario.Resources;
using obsario.SharedConfiguration;
using telveTor.MvvmCross.Plugins.Analytics.Common;
using telveTor.MvvmCross.Plugins.Analytics.Common.Constants;
using telveTor.MvvmCross.Plugins.Analytics.Common.Extensions;
using Newtonsoft.Json;

namespace obsario.Mobile.Core.ViewModels.Report
{
    public partial class ReportEditViewModel : BaseViewModel<ReportEditViewModel.NavigationParameter, ReportEditViewModel.NavigationResult>
    {
        /// <summary>
        /// Builds one alert from the exception's two expense lists. Each non-empty list adds a
        /// translated header followed by one line per expense, and a blank line separates the two
        /// sections. The alert is shown even when both lists are null or empty, in which case its
        /// message is empty.
        /// </summary>
        private void handleSubmitException (CardTransactionReportException ctre)
        {
            var errorMessage = string.Empty;

            // The user's date format is looked up by ID and used to render each expense date in
            // the list.
            var dateFormat = appManager.DateFormats.FirstOrDefault (d => d.ID == connectedUser.DateFormatID);
            // Categories of the selected report type, used to turn each expense's category ID into
            // a translated category name.
            var cats       = categoryManager.GetCategories(SelectedReportType.ID, 0);

            // A null list and an empty list both skip this section.
            if (ctre.InvalidExpenses?.Any() ?? false)
            {
                // The count is substituted textually, so with 3 invalid expenses
                // "{{invalid_expense_count}}" becomes "3".
                errorMessage += appManager.Translate("REPORT_SUBMIT_LINKED_TO_ISSUED_CARD_BUT_NO_TRANSACTION")
                    .Replace("{{invalid_expense_count}}", ctre.InvalidExpenses.Count().ToString());
                errorMessage += formatExpenseList(cats, dateFormat.Format, ctre.InvalidExpenses);
            }

            if (ctre.InvalidTransactionStatus?.Any() ?? false)
            {
                // The separator is added only after a first section, so the message never starts
                // with blank lines.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    errorMessage += "\n" + "\n";
                }

                // Positional template: {0} receives the count of expenses, and {1} to {5} receive
                // the five translated transaction status names in this order.
                errorMessage += string.Format(
                    appManager.Translate("REPORT_SUBMIT_LINKED_TO_ISSUED_CARD_BUT_NO_VALID_TRANSACTION_STATUS_V2"),
                    ctre.InvalidTransactionStatus.Count(),
                    appManager.Translate("STATUS_TRANSACTION_AUTHORISED"),
                    appManager.Translate("STATUS_TRANSACTION_CAPTURED"),
                    appManager.Translate("STATUS_TRANSACTION_AUTHADJUSTMENTAUTHORISED"),
                    appManager.Translate("STATUS_TRANSACTION_REFUNDED"),
                    appManager.Translate("STATUS_TRANSACTION_CAPTUREREVERSED"));
                errorMessage += formatExpenseList(cats, dateFormat.Format, ctre.InvalidTransactionStatus);
            }

            UserDialogs.Instance.Alert(
                new AlertConfig
                {
                    Title   = appManager.Translate("REPORT_SUBMIT_ERROR_TITLE"),
                    OkText  = appManager.Translate("OK"),
                    Message = errorMessage
                });
        }

        /// <summary>
        /// Turns each expense into a line "- &lt;date&gt; - &lt;reference&gt; &lt;category&gt;",
        /// joined with "\n" and without a trailing newline. When no category matches the expense's
        /// category ID, the category part is empty and the line ends with a space.
        /// </summary>
        private string formatExpenseList (List<ExpenseCategoryModel> categs, string format,
            IEnumerable<ExpenseModel>     expenses)
        {
            return string.Join("\n", expenses.Select(expense =>
            {
                var reference = expense.ExpenseDate.Value.ToString(format);
                var category = categs.FirstOrDefault(c => c.ID == expense.ExpenseCategoryID);
                var typeReference = category == null ? string.Empty : appManager.Translate(category.TradCode);

                return $"- {reference} - {expense.Reference} {typeReference}";
            }));
        }

        /// <summary>
        /// Mission order report types use their own question text. {{name}} is replaced with the
        /// report name, and a warning follows after a blank line. The recall runs only when the
        /// user answers Yes.
        /// </summary>
        private void onRecall ()
        {
            var questionKey = SelectedReportType?.MasterType == "MissionOrders" ? "ELEMENT_RECALL_QUESTION" : "REPORT_RECALL_QUESTION";

            UserDialogs.Instance.Confirm
            (
                new ConfirmConfig
                {
                    CancelText = appManager.Translate("NO"),
                    OkText     = appManager.Translate("YES"),
                    Message    = appManager.Translate(questionKey).Replace("{{name}}", Name) + "\n" + "\n" + appManager.Translate("REPORT_RECALL_WARNING"),
                    OnAction   = r =>
                    {
                        if (r)
                        {
                            recallReport();
                        }
                    }
                }
            );
        }

        /// <summary>
        /// Recalls the report under the real user's ID, which is null when there is none, stamped
        /// with the local time and a new GUID, and then requests a sync. The local status is moved
        /// to Draft only when Recall did not throw.
        /// </summary>
        private void recallReport ()
        {
            try
            {
                var realUserId = availableAccountService.GetRealUser()?.UserID;
                reportManager.Recall(
                    new ReportIDModel {ID = report.ID, RealUserID = realUserId},
                    string.Empty,
                    DateTime.Now,
                    context.NewGuid()
                );
                RequestSync();

                // The status is switched locally right away, without waiting for the sync to
                // confirm it, and the bound status and action visibility are refreshed.
                _selectedStatus = _status.First(s => s.Code == StatusCode.Draft);
                raiseStatusChanged();
                updateShowStatusAction();
            }
            catch (Exception ex)
            {
                // obsarioException is logged by HandleException alone. Any other exception also
                // logs this view model's state first.
                if (!(ex is obsarioException))
                {
                    LogSelf();
                }

                CoreHelper.HandleException(ex, true);
            }
        }

        /// <summary>
        /// Only a report with an ID above zero is deleted. The callback given to DeleteReport syncs
        /// and hands the caller the report ID with a No result. A report with ID 0 has nothing to
        /// delete, so the screen just closes.
        /// </summary>
        private void onDelete ()
        {
            if (report.ID > 0)
            {
                try
                {
                    CoreHelper.DeleteReport(report.ID, () =>
                                                       {
                                                           RequestSync();
                                                           ReturnResult(new NavigationResult {ReportID = report.ID, Result = ViewModelResult.No});
                                                       }
                    );
                }
                catch (Exception ex)
                {
                    if (!(ex is obsarioException))
                    {
                        LogSelf();
                    }

                    CoreHelper.HandleException(ex, true);
                }
            }
            else
            {
                Close(this);
            }
        }

        /// <summary>
        /// Three guards run in order, and each shows an alert and stops: grouped items that have
        /// children, items without a category (ID 0) and Time expenses. Only a single, categorised,
        /// non-Time expense reaches the editor.
        /// </summary>
        private void onExpenseSelected (ExpenseItem item)
        {
            if (item.ChildsCount > 0)
            {
                UserDialogs.Instance.Alert(
                    new AlertConfig {
                                        OkText  = appManager.Translate("OK"),
                                        Message = CoreHelper.MobileStrings("EXPENSE_CANNOT_EDIT_MULTIPLE")
                                    }
                );
                return;
            }

            if (item.CategoryID == 0)
            {
                UserDialogs.Instance.Alert(new AlertConfig
                 {
                     OkText  = appManager.Translate("OK"),
                     Message = CoreHelper.MobileStrings("EXPENSE_CANNOT_EDIT_NO_CATEG")
                 }
                );
                return;
            }

            if (item.ExpenseBase.Type == "Time")
            {
                UserDialogs.Instance.Alert(new AlertConfig
                 {
                     OkText  = appManager.Translate("OK"),
                     Message = CoreHelper.MobileStrings("EXPENSE_TIME_ONLY_WEB")
                 }
                );
                return;
            }

            // Pending report edits are saved before the expense editor opens.
            saveReport();

            reportSwitchInitializedByReportEdit = false;

            // Resolves a numeric expense ID from the item's ID and unique ID. It is cast to int
            // for the navigation parameter.
            var expenseID = expenseProvider.EnsureExpenseID(item.ID, item.UniqueID);

            // Despite its name, this is true when editing is allowed: the report must be editable
            // and the report type must grant YesBoth modification rights. EditDisabled is then set
            // to its negation.
            var editDisabled = Editable && this.SelectedReportType.CanModifyExpense == EvaluationModificationRights.YesBoth;

            var navParameter = new ExpenseEditViewModel.NavigationParameter {
												ExpenseID        = (int)expenseID,
                                                ExpenseUniqueID  = item.UniqueID,
                                                ReportID         = report.ID,
                                                ReportUniqueID   = report.UniqueID,
                                                EditDisabled    = !editDisabled,
                                                ReportSubmited   = !Editable,
                                                SyncErrorReport  = report.IsSyncError.GetValueOrDefault()
                                            };
            // The editor's result comes back through onExpenseEditResult, the same callback used
            // for new and generated expenses.
            ShowViewModelForResult<ExpenseEditViewModel, ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>(navParameter, onExpenseEditResult);
        }

        /// <summary>
        /// Saves the report, clears any OCR task state and opens the category chooser for the
        /// report type. The chosen category comes back through onCategoryChooserResult.
        /// </summary>
        private void newExpense (string expenseCacheKey = "", List<string> excludedCategoryTypes = null)
        {
            try
            {
                reportSwitchInitializedByReportEdit = false;
                saveReport();
                CoreHelper.ClearOcrTask();

                var navParameter = new CategoryChooserViewModel.NavigationParameter
										{ReportTypeID = report.ExpenseReportTypeID};
                
                // An empty key leaves the chooser's cache key at its default.
                if (!string.IsNullOrEmpty(expenseCacheKey)) navParameter.ExpenseCacheKey = expenseCacheKey;
                
                // The exclusions travel as a JSON string. A null list leaves the field unset,
                // while an empty list is sent as "[]".
                if (excludedCategoryTypes != null) navParameter.ExcludedCategoryTypes = JsonConvert.SerializeObject(excludedCategoryTypes);
                
                ShowViewModelForResult<CategoryChooserViewModel, CategoryChooserViewModel.NavigationParameter, CategoryChooserViewModel.NavigationResult>
												(navParameter, onCategoryChooserResult);
            }
            catch (Exception ex)
            {
                if (!(ex is obsarioException))
                {
                    LogSelf();
                }

                CoreHelper.HandleException(ex, true);
            }
        }

        /// <summary>
        /// The parameter named report hides the field of the same name, so the OCR run uses the
        /// passed report's type, while createNewExpenseOfCategory uses the field. An open new-menu
        /// is only closed by the first tap.
        /// </summary>
        private async Task addExpenseFromOcr (ExpenseReportModel report, bool multiUpload = false)
        {
            if (ShowNewMenu)
            {
                ShowNewMenu = false;
                return;
            }

            // Debounce: a value of 0 means no earlier run. Otherwise calls within 1000 ms are
            // ignored, e.g. last run at 50000 and now 50600 gives 50000 > 49600, so the call
            // returns.
            if (tickCountPicture != 0 && tickCountPicture > Environment.TickCount - 1000)
            {
                return;
            }
            
            // When archiving validation fails, the callback may close this screen and nothing else
            // runs.
            if (!CoreHelper.ValidateArchivingInfos(() =>  Close(this)))
            {
                return;
            }
            
            // The timestamp is recorded only after every guard has passed, so calls that were
            // rejected do not extend the debounce window.
            tickCountPicture = Environment.TickCount;

            try
            {
                saveReport();

                var ocrResult = await ocrAssistant.RunAsync(report.ExpenseReportTypeID, multiUpload);

                // The expense editor opens only when OCR found a category. Otherwise the call ends
                // silently.
                if (ocrResult.ExpenseCategoryID.HasValue)
                {
                    createNewExpenseOfCategory(ocrResult.ExpenseCategoryID.Value);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers here, every exception type logs the view model state
                // before it is handled.
                LogSelf();
                CoreHelper.HandleException(ex, true);
            }
        }

        /// <summary>
        /// Opens the expense editor for a new expense in the given category, attached to this
        /// report. OCR values are applied only when OCR is enabled in the settings, using the
        /// current OCR document ID.
        /// </summary>
        private void createNewExpenseOfCategory (int expenseCategoryID)
        {
            var navParameter = new ExpenseEditViewModel.NavigationParameter
										{ CategoryID       = expenseCategoryID
                                                ,ReportID       = report.ID
                                                ,ReportUniqueID = report.UniqueID
                                                ,ApplyOcrResult = AppSettings.OcrEnabled
                                                ,DocumentID     = CoreHelper.OcrDocumentID
            };
            
            ShowViewModelForResult<ExpenseEditViewModel, ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>(navParameter, onExpenseEditResult);
        }

        /// <summary>
        /// Lets the user pick a category for a pending expense, with per diem categories excluded.
        /// The result is paired with the pending item. A progress dialog shows automatically only
        /// on Android and is disposed when the chooser posts its message, 500 ms later on Android.
        /// </summary>
        private void showCategoriesForExpensePendingAsync (Model.Models.ExpensePendingDisplayModel item)
        {
            var pDlg = UserDialogs.Instance.Progress(
                new ProgressDialogConfig
                {
                    AutoShow       = context.Platform == obsarioPlatform.Android,
                    IsDeterministic = false,
                    Title           = string.Empty
                });

            // This call sits outside the try, so an exception from it is not handled by the catch
            // below.
            saveReport();

            try
            {
                var navParameter = new CategoryChooserViewModel.NavigationParameter
                {
                    ReportTypeID = report.ExpenseReportTypeID,
                    ExcludedCategoryTypes = JsonConvert.SerializeObject(new List<string> { CoreConstants.ExpenseCategoryTypes.PerDiem })
                };

                messengerHub.Subscribe<CategoryChooserViewModel.CategoryChooserMessage>(
                    async (_) => {
                        if(context.Platform == obsarioPlatform.Android)
                        {
                            await Task.Delay(500);
                        }

                        pDlg?.Dispose();
                    }
                );

              ShowViewModelForResult<CategoryChooserViewModel, CategoryChooserViewModel.NavigationParameter, CategoryChooserViewModel.NavigationResult>(
                navParameter,
                r => onExpensePendingCategoryChooserResult(r, item)
            );
            }
            catch (Exception)
            {

                // On failure the chooser token is unsubscribed if one is set, and the progress
                // dialog is disposed.
                if (categoryChooserToken != null)
                {
                    messengerHub.Unsubscribe(categoryChooserToken);
                }

                pDlg.Dispose();
            }
        }

        /// <summary>
        /// Generates expenses from per diem models and merges them into the list. The models passed
        /// in are changed in place by the filtering below.
        /// </summary>
        private void generateExpensesFromDailyAllowance (List<ExpensePerDiemModel> expensePerDiems)
        {
            //This code removes expensePerDiemExpenses activated = false or Nb Deductions = 0 to avoid unexpected error.
            Func<ExpensePerDiemVariableAmountModel, string, bool> filterDeductionsAndOvernightsPredicate = (expensePerDiemExpense, perDiemType) => {
                // Under the 24-hours rule, an entry is kept when its DeductionCount is neither
                // null nor 0. Under other types, it is kept only when Activated is true, and null
                // counts as false.
                return perDiemType == CommonCoreConstants.PerDiemTypes.TwentyFourHoursRule ? expensePerDiemExpense.DeductionCount != null && expensePerDiemExpense.DeductionCount != 0 : expensePerDiemExpense.Activated ?? false;
            };

            //Remove of expenses not activated in the Deduction and Overnight List.
            foreach (var expensePerDiem in expensePerDiems)
            {
                foreach (var step in expensePerDiem.ExpensePerDiemSteps)
                {
                    foreach (var expensePerDiemExp in step.ExpensePerDiemExpenses)
                    {
                        expensePerDiemExp.Deductions = expensePerDiemExp.Deductions.Where(d => filterDeductionsAndOvernightsPredicate(d, expensePerDiem.PerDiemType)).ToList();
                        expensePerDiemExp.Overnights = expensePerDiemExp.Overnights.Where(d => filterDeductionsAndOvernightsPredicate(d, expensePerDiem.PerDiemType)).ToList();
                    }
                }
            }

            // When nothing was generated, the list, the sync flag and the sync request are left
            // untouched.
            var expenseIDs = dailyAllowanceManager.GenerateExpenses(expensePerDiems).Select(e => e.ID).ToList();

            if (!expenseIDs.Any()) return;

            // Only the first generated ID is looked up. Its per diem ID decides which existing
            // list entries are removed before the new ones are added.
            var exps = expenseManager.GetExpenseViews(new ExpenseQueryOptions { IDs = new List<long> { expenseIDs.First() }, IncludeMetadatas = true });
            if (exps !=null && exps.Count == 1)
            {
                // A null ExpensePerDiemID on the fetched view compares as 0 here.
                _expenses.RemoveAll(e => e.ExpensePerDiemID == exps[0].ExpensePerDiemID.GetValueOrDefault());
                syncOccured = true;
            }
            
            // Each generated ID is passed through onExpenseEditResult as if the editor had
            // returned Ok, so generated expenses take the same path into the list as edited ones.
            foreach (var id in expenseIDs)
            {
                var navigationResult = new ExpenseEditViewModel.NavigationResult
                                        {
                                            ExpenseID = id,
                                            Result    = ViewModelResult.Ok
                                        };
                onExpenseEditResult(navigationResult);
            }

            RequestSync();
        }

        private string updateReportName (ExpenseReportTypeModel expenseReportTypeModel)
        {
            return reportManager.GenerateReportName(expenseReportTypeModel);
        }

        public override bool AutoSync => true;
        /// <summary>
        /// Ignored while a load is in progress. After the initial sync the screen returns Yes to
        /// its caller. After later syncs it clears the name, expenses, status and title, then
        /// reloads from the current report ID on a background task.
        /// </summary>
        public override void onSyncDone (bool initial = false)
        {
            if (Loading)
            {
                return;
            }

            syncOccured = true;
            if (initial)
            {
                ReturnResult(new NavigationResult { Result = ViewModelResult.Yes });
            }
            else
            {
                initialReportName = string.Empty;

                _expenses.Clear();
                refreshExpenses();

                _selectedStatus = null;
                Title = appManager.Translate("EXPENSE_REPORT");

                Param.ID = report.ID;

                // Loading is set before the task starts, so a sync completing during the reload
                // returns early at the top.
                Loading = true;

                Task.Run(() => {
                    try
                    {
                        StartSafeAsync();

                        // After the reload every binding is refreshed, because many properties
                        // were reset above.
                        RaiseAllPropertiesChanged();
                    }
                    catch (Exception ex)
                    {
                        if(!(ex is obsarioException))
                        {
                            LogSelf();
                        }

                        CoreHelper.HandleException(ex, true);
                    }
                });
            }
        }

        /// <summary>
        /// Submit is offered only in Draft, and Recall only when the status is neither Draft nor
        /// Submitted. Both require an account type other than Free or Pro. Bank reconciliation is
        /// always offered and saves the report first.
        /// </summary>
        private void onShowActions()
        {
            var me = ((MobileContext)context).Me;

            var options = new List<ActionSheetOption>();

            if (SelectedStatus.Code == StatusCode.Draft &&
                me.AccountType != CoreConstants.AccountTypes.Free &&
                me.AccountType != CoreConstants.AccountTypes.Pro)
            {
                options.Add(
                    new ActionSheetOption(
                        appManager.Translate("REPORT_SUBMIT"),
                        () => Submit.Execute(null),
                        null
                    )
                );
            }

            if (SelectedStatus.Code != StatusCode.Draft &&
                SelectedStatus.Code != StatusCode.Submitted &&
                me.AccountType != CoreConstants.AccountTypes.Free &&
                me.AccountType != CoreConstants.AccountTypes.Pro)
            {
                options.Add(
                    new ActionSheetOption(
                        CoreHelper.MobileStrings("RECALL"),
                        () => Recall.Execute(null),
                        null
                    )
                );
            }
            
            options.Add(
                new ActionSheetOption(
                    appManager.Translate("EXPENSE_LIST_MODE_BANKLINK"),
                    () =>
{
    saveReport();
    ShowBankReconsiliation.Execute(null);
},
                    null
                )
            );

            UserDialogs.Instance.ActionSheet(new ActionSheetConfig
            {
                Title  = appManager.Translate("EXPENSE_ACTIONS"),
                Cancel = new ActionSheetOption(appManager.Translate("CANCEL")),
                Options = options
            });
        }
        
        /// <summary>
        /// A back action while the new-menu is open only closes the menu, and returning false keeps
        /// the screen open.
        /// </summary>
        public override bool OnClosing ()
        {
            if (ShowNewMenu)
            {
                ShowNewMenu = false;
                return false;
            }
            else
                return base.OnClosing();
        }

        /// <summary>
        /// Gives each per diem expense ID a stable color from indices 0 to 9 of colors, cycling in
        /// order. Null IDs get white. After ten distinct IDs the counter is 10, so the eleventh ID
        /// is reset to 0 and reuses colors[0].
        /// </summary>
        string getPerDiemLabelColor(int? expensePerDiemExpenseId)
        {
            if(expensePerDiemExpenseId == null) return "#ffffff";

            if (currentPerDiemColor > 9)
                currentPerDiemColor = 0;

            if (!perDiemColors.ContainsKey(expensePerDiemExpenseId.Value))
                perDiemColors.Add(expensePerDiemExpenseId.Value, colors[currentPerDiemColor++]);
            
            return perDiemColors[expensePerDiemExpenseId.Value];
        }

        /// <summary>
        /// A report with ID 0 is saved first. The report is pushed to TempCache under a fresh GUID
        /// key for the assignment screen. When both actions are allowed the user chooses one.
        /// Otherwise the single allowed action opens directly.
        /// </summary>
        private void advancePaymentActions()
        {
            if(report == null)
                return;

            if(report.ID == 0)
            {
                saveReport();
            }

            string cacheKey = Guid.NewGuid().ToString();
            TempCache.Push(cacheKey, report);

            if(CanAccessToAdvancePaymentRequestView && ShowAdvancePaymentManual)
            {
                // The flags tell the chooser whether the advance amount is zero and whether the
                // request amount is zero. With no request, "?.Amount == 0" compares null to 0 and
                // is false.
                CoreHelper.ShowAdvancePaymentActions(() => advancePaymentAssignment(cacheKey), () => advanePaymentRequest(), report.AdvanceAmount == 0, report.AdvancePaymentRequest?.Amount == 0);
            }
            else if(ShowAdvancePaymentManual)
            {
                advancePaymentAssignment(cacheKey);
            }
            else if(CanAccessToAdvancePaymentRequestView)
            {
                advanePaymentRequest();
            }
        }

        /// <summary>
        /// Passes the request, its pending update and a currency to the request screen through
        /// three TempCache keys. The currency is the request's own currency, or the company's
        /// default currency when the request has none. The result comes back to
        /// onAdvancePaymentRequested.
        /// </summary>
        private void advanePaymentRequest()
        {
            string advancePaymentRequestCacheKey = Guid.NewGuid().ToString();
            string advancePaymentRequestUpdateCacheKey = Guid.NewGuid().ToString();
            string currencyCacheKey = Guid.NewGuid().ToString();
            TempCache.Push(advancePaymentRequestCacheKey, report.AdvancePaymentRequest);
            TempCache.Push(advancePaymentRequestUpdateCacheKey, report.AdvancePaymentRequestUpdate);
			
            DeviseModel currencyModel;
            if (report?.AdvancePaymentRequest?.DeviseID != null)
            {
                currencyModel = appManager.Devises.FirstOrDefault(d => d.ID == report.AdvancePaymentRequest.DeviseID);
            }
            else
            {
                // The company currency ID is fetched once and kept in the field for later calls.
                if (!companyDeviseID.HasValue)
                {
                    var companyProvider = DC.Resolve<ICompanyProvider>();
                    companyDeviseID = companyProvider.Get(report.CompanyID).DeviseID;
                }

                currencyModel = appManager.Devises.FirstOrDefault(d => d.ID == companyDeviseID);
            }
            
            TempCache.Push(currencyCacheKey, currencyModel);

            var navParameter = new ReportAdvancePaymentRequestViewModel.NavigationParameter {
                UserID                         = report.AffectedUserID,
                ExpenseReportID                = report.ID,
                AdvancePaymentRequestCacheKey  = advancePaymentRequestCacheKey,
                AdvancePaymentRequestUpdateCacheKey = advancePaymentRequestUpdateCacheKey,
                CurrencyCacheKey               = currencyCacheKey,
                ActualReportStatus             = report.GetActualStatus()
            };

            // On Android the navigation runs on a background task after a 500 ms delay. On other
            // platforms it runs immediately.
            if (context.Platform == obsarioPlatform.Android)
            {
                Task.Run(async () => {
                    await Task.Delay(500);

                    ShowViewModelForResult<ReportAdvancePaymentRequestViewModel, ReportAdvancePaymentRequestViewModel.NavigationParameter, ReportAdvancePaymentRequestViewModel.NavigationResult>(navParameter, onAdvancePaymentRequested);
                });
            }
            else
            {
                ShowViewModelForResult<ReportAdvancePaymentRequestViewModel, ReportAdvancePaymentRequestViewModel.NavigationParameter, ReportAdvancePaymentRequestViewModel.NavigationResult>(navParameter, onAdvancePaymentRequested);
            }
        }

        private void advancePaymentAssignment(string cacheKey)
        {
            // The report itself travels through the cache key pushed in advancePaymentActions.
            var navParameter = new ReportAdvancePaymentAffectationViewModel.NavigationParameter {
                UserID = report.AffectedUserID,
                ExpenseReportCacheKey = cacheKey,
                ReportStatusCode = report.GetActualStatus()
            };

            if(context.Platform == obsarioPlatform.Android)
            {
                Task.Run(async () => {
                    await Task.Delay(500);

                    ShowViewModelForResult<ReportAdvancePaymentAffectationViewModel, ReportAdvancePaymentAffectationViewModel.NavigationParameter, ReportAdvancePaymentAffectationViewModel.NavigationResult>(navParameter, onAdvancePaymentLinked);
                });
            }
            else
            {
                ShowViewModelForResult<ReportAdvancePaymentAffectationViewModel, ReportAdvancePaymentAffectationViewModel.NavigationParameter, ReportAdvancePaymentAffectationViewModel.NavigationResult>(navParameter, onAdvancePaymentLinked);
            }
        }

        void onAdvancePaymentLinked(ReportAdvancePaymentAffectationViewModel.NavigationResult obj)
        {
            // Timeout figures are reloaded and raised whatever the result was. The count and
            // advance amount change only on an Ok result, and the amount text is refreshed in
            // either case.
            AdvancePaymentManualTimeoutAffected = advancePaymentManager.GetAdvancePaymentManualTimeoutAffected(report.ID);
            AdvancePaymentManualTimeoutTotal = advancePaymentManager.GetAdvancePaymentManualTimeoutTotal();
            RaisePropertyChanged(() => AdvancePaymentManualTimeoutAffected);
            RaisePropertyChanged(() => AdvancePaymentManualTimeoutTotal);
            if(obj.Result == ViewModelResult.Ok)
			{
                AdvancePaymentManualCount = obj.Count;
                report.AdvanceAmount = obj.AdvanceAmount;
			}

            RaisePropertyChanged(() => AdvancePaymentAmountText);
        }
    }
}
