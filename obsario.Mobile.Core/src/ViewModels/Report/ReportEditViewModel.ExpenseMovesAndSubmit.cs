/*
 * Handles the per-expense actions on the report edit screen (moving an expense to another report,
 * changing its category, cloning it, deleting it) and the report's status changes and submission.
 * Move and clone collect draft reports of the same master type and report type from reportManager
 * and show them in an action sheet; the chosen option runs switchReport or cloneExpense. Both
 * finish by passing a NavigationResult to onExpenseEditResult, as category change does. Changes
 * that reach the managers call RequestSync. Submission is a chain: onSubmit may show a hybrid
 * advance-payment warning, then dialogSubmit asks for confirmation, then submitReportAsync submits
 * and updates _selectedStatus and the status-related bindings.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Acr.UserDialogs;
using Humanizer;
using Newtonsoft.Json;
using obsario.common.Helpers;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Exceptions.CardIssuing;
using obsario.Model.Models;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Mapping;
using obsario.Mobile.Core.WebServices;
using obsario.Resources;
using obsario.Services;

namespace obsario.Mobile.Core.ViewModels.Report
{
    public partial class ReportEditViewModel : BaseViewModel<ReportEditViewModel.NavigationParameter, ReportEditViewModel.NavigationResult>
    {
        /// <summary>
        /// Runs three guards in order: the report must be editable, the expense must not be a split
        /// child, and at least one other draft report must exist. Only then does it show the action
        /// sheet of target reports.
        /// </summary>
        private void onReportChange(ExpenseItem expense)
        {
            // The toast text depends on the master type: mission orders use the "element" wording.
            if (!Editable)
            {
                UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate(SelectedReportType?.MasterType == ExpenseReportType.MasterType.MissionOrders
                    ? "EXPENSE_DISABLED_SUBMITTED_ELEMENT"
                    : "EXPENSE_DISABLED_SUBMITTED"))
                {
                    BackgroundColor =
                        CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
                return;
            }

            // A split child expense cannot be moved to another report on its own, so an alert is
            // shown and nothing is changed.
            if (expense.ExpenseBase.ExpenseModel.IsChildSplitExpense)
            {
                UserDialogs.Instance.Alert(new AlertConfig {
                    Title = obsario.Resources.MobileStrings.EXPENSE_SWITCH_REPORT_ON_SPLIT_CHILDREN_NOT_AVAILABLE_TITLE,
                    Message = obsario.Resources.MobileStrings.EXPENSE_SWITCH_REPORT_ON_SPLIT_CHILDREN_NOT_AVAILABLE_MESSAGE
                });
                return;
            }

            // Candidates are draft reports of the same master type and the same
            // ExpenseReportTypeID, excluding the current report. Example: current report 7 of type
            // 3, drafts 7 (type 3), 9 (type 3) and 12 (type 5) leave only report 9.
            List<ReportDisplayModel> availableReports = reportManager
                .GetModels(new ExpenseReportQueryOptions { Status = new List<int> { (int)StatusCode.Draft }, ReportMasterType = SelectedReportType.MasterType })
                .Where(r => r.ExpenseReportTypeID == report.ExpenseReportTypeID && r.ID != report.ID).ToList();
            // No candidate means there is nowhere to move the expense, so a danger toast replaces
            // the action sheet.
            if (!availableReports.Any())
            {
                string errorMessageTranslationKey = SelectedReportType.MasterType == ExpenseReportType.MasterType.MissionOrders
                    ? "EXPENSE_SWITCH_REPORT_NO_ELEMENT"
                    : "EXPENSE_SWITCH_REPORT_NO_REPORT";

                UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate(errorMessageTranslationKey))
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
                return;
            }

            // Ask for report
            UserDialogs.Instance.ActionSheet(new ActionSheetConfig
            {
                Title = appManager.Translate(SelectedReportType.MasterType == ExpenseReportType.MasterType.MissionOrders
                    ? "EXPENSE_SWITCH_ELEMENT"
                    : "EXPENSE_SWITCH_REPORT"),
                Cancel = new ActionSheetOption(appManager.Translate("CANCEL")),
                Options = availableReports.Select(r => new ActionSheetOption($"{r.Name} - {context.FormatAmount(connectedUser, r.AmountTTC, r.Currency, false)} ({r.ExpensesCount})", () =>
                {
                    // Runs only when the user picks an option; Cancel does nothing.
                    switchReport(expense, (int)r.ID);
                })).ToList(),
            });
        }

        /// <summary>
        /// Report edits are saved first, then the expense is moved. Per-diem expenses are moved
        /// through dailyAllowanceManager using their per-diem expense ID; all others are moved by
        /// editing and saving the expense model.
        /// </summary>
        private void switchReport(ExpenseItem expense, int reportID)
        {
            // Save report edits
            saveReport();

            // Save expense
            var expenseModel = expenseManager.GetExpense(expense.ID);
            // A non-null ExpensePerDiemExpenseID marks the expense as part of a daily allowance,
            // which takes the dailyAllowanceManager path.
            if (expenseModel.ExpensePerDiemExpenseID != null)
            {
                try
                {
                    dailyAllowanceManager.ChangeExpenseReport(
                        new ExpensePerDiemExpenseIDModel
                        {
                            ID = expenseModel.ExpensePerDiemExpenseID.Value
                        },
                        new ReportIDModel
                        {
                            ID = reportID
                        });
                }
                catch (Exception ex)
                {
                    // Only unexpected exceptions are logged. obsarioException instances are
                    // expected business errors and are just reported to the user.
                    if (!(ex is obsarioException))
                    {
                        LogSelf();
                    }
                    // On failure the method returns here, so there is no sync, no flag change and
                    // no result for a failed move.
                    CoreHelper.HandleException(ex);
                    return;
                }
                RequestSync();
                // The flag is set before onExpenseEditResult is called, so it is already true
                // while that result is handled.
                reportSwitchInitializedByReportEdit = true;
                onExpenseEditResult(new ExpenseEditViewModel.NavigationResult
                {
                    Result = ViewModelResult.Ok,
                    ExpenseID = expense.ID
                });
                return;
            }
            // The report ID is changed on the freshly loaded model, not on the list item.
            expenseModel.ExpenseReportID = reportID;
            // The reference is taken from GetNextReference for the target report, so the expense
            // no longer keeps the reference it had in the old report.
            expenseModel.Reference = reportManager.GetNextReference(reportID);
            expenseManager.Save(expenseModel);

            RequestSync();
            reportSwitchInitializedByReportEdit = true;
            // Expense has been switched, update view and cloose
            onExpenseEditResult(new ExpenseEditViewModel.NavigationResult
            {
                Result = ViewModelResult.Ok,
                ExpenseID = expenseModel.ID
            });
        }


        /// <summary>
        /// The per-diem check comes before the editable check, so per-diem expenses get the
        /// information alert even on a report that cannot be edited.
        /// </summary>
        private void onCategoryChange(ExpenseItem expense)
        {
            if (expense.ExpenseBase.ExpensePerDiemExpenseID != null)
            {
                // The alert is shown through RunOnView; the placeholder {{perDiem}} in the message
                // is replaced with the translated daily-allowance label.
                RunOnView(() =>
                {
                    UserDialogs.Instance.Alert(new AlertConfig
                    {
                        Title = appManager.Translate("INFORMATION"),
                        Message = appManager.Translate("EXPENSE_CANNOT_CLONE_CHANGE_CATEGORY_PERDIEM").Replace("{{perDiem}}", appManager.Translate("DAILY_ALLOWANCE"))
                    });

                });
                return;
            }
            if (!Editable)
            {
                UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate(SelectedReportType?.MasterType == ExpenseReportType.MasterType.MissionOrders
                    ? "EXPENSE_DISABLED_SUBMITTED_ELEMENT"
                    : "EXPENSE_DISABLED_SUBMITTED"))
                {
                    BackgroundColor =
                        CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
                return;
            }

            // A new GUID key per call keeps each cached expense separate in TempCache.
            var key = Guid.NewGuid().ToString();
            var exp = expenseManager.GetExpense(expense.ID);
            // Only the cache key travels in the NavigationResult; whatever handles ChangeCategory
            // reads the expense model back from TempCache with that key.
            TempCache.Push(key, exp);
            onExpenseEditResult(new ExpenseEditViewModel.NavigationResult
            {
                Result = ViewModelResult.ChangeCategory,
                ExpenseCacheKey = key
            });
        }
        /// <summary>
        /// Unlike moving, cloning may target the current report itself, which is listed first. Only
        /// reports whose type allows expense creation are offered. Per-diem expenses cannot be
        /// cloned.
        /// </summary>
        private void onClone(ExpenseItem expense)
        {
            if (expense.ExpenseBase.ExpensePerDiemExpenseID != null)
            {
                RunOnView(() =>
                {
                    UserDialogs.Instance.Alert(new AlertConfig
                    {
                        Title = appManager.Translate("INFORMATION"),
                        Message = appManager.Translate("EXPENSE_CANNOT_CLONE_CHANGE_CATEGORY_PERDIEM").Replace("{{perDiem}}", appManager.Translate("DAILY_ALLOWANCE"))
                    });

                });
                return;
            }
            // A null ReportTypeAllowExpenseCreation counts as allowed, so only an explicit false
            // removes a report.
            var reports = reportManager
                .GetModels(new ExpenseReportQueryOptions { Status = new List<int> { (int)StatusCode.Draft }, ReportMasterType = SelectedReportType.MasterType })
                .Where(r => r.ExpenseReportTypeID == report.ExpenseReportTypeID && (r.ReportTypeAllowExpenseCreation ?? true)).ToList();

            var reportItem = reports.FirstOrDefault(r => r.ID == report.ID);
            if (reportItem != null)
            {
                // Appends a translated "current report" label to the display name of the list
                // item, so that option is recognisable in the sheet.
                reportItem.Name = $"{reportItem.Name} ({appManager.Translate("CURRENT_EXPENSE_REPORT")})";
                reports.Remove(reportItem);
                // Removing the item and inserting it at index 0 moves the current report to the
                // top of the options.
                reports.Insert(0, reportItem);
            }

            // The list can be empty here only when not even the current report qualifies, for
            // example when its type does not allow expense creation.
            if (!reports.Any())
            {
                string errorMessageTranslationKey = SelectedReportType.MasterType == ExpenseReportType.MasterType.MissionOrders
                    ? "EXPENSE_SWITCH_REPORT_NO_ELEMENT"
                    : "EXPENSE_SWITCH_REPORT_NO_REPORT";

                UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate(errorMessageTranslationKey))
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration = ToastConfig.DefaultDuration
                });
                return;
            }

            // Ask for report
            UserDialogs.Instance.ActionSheet(new ActionSheetConfig
            {
                Title = appManager.Translate("EXPENSE_CLONE_TITLE"),
                Cancel = new ActionSheetOption(appManager.Translate("CANCEL")),
                Options = reports.Select(r => new ActionSheetOption($"{r.Name} - {context.FormatAmount(connectedUser, r.AmountTTC, r.Currency, false)} ({r.ExpensesCount})", async () =>
                {
                    // cloneExpense is awaited here so that any exception it raises is reported to the user.
                    try
                    {
                        // The option callback is async, so cloneExpense's exceptions surface in
                        // this catch instead of being lost; obsarioException is reported without
                        // logging, as elsewhere.
                        await cloneExpense(expense, (int)r.ID);
                    }
                    catch (Exception ex)
                    {
                        if (!(ex is obsarioException))
                        {
                            LogSelf();
                        }
                        CoreHelper.HandleException(ex);
                    }
                })).ToList(),
            });
        }

        /// <summary>
        /// Builds a copy of the stored expense and creates it in the target report through
        /// expenseManager.CloneExpense, then saves it and reports a Clone result with the new ID.
        /// </summary>
        private async Task cloneExpense(ExpenseItem expense, int reportID)
        {
            // A JSON serialize and deserialize round trip yields a deep copy, so edits to the
            // clone do not touch the model returned by GetExpense.
            var str = JsonConvert.SerializeObject(expenseManager.GetExpense(expense.ID));
            var clone = JsonConvert.DeserializeObject<ExpenseModel>(str);
            clone.ExpenseReportID = reportID;
            // CheckUserID is cleared on the copy before it is mapped to the creation template.
            clone.CheckUserID = null;

            // check receipts, download if not exist
            var listOfReceiptToDownload = new List<DocumentModel>();
            var exportManager = DC.Resolve<IExportManager>();
            var fileSystemService = DC.Resolve<IFileSystemService>();
            // Collects the target report's receipts whose files are not present on the device.
            foreach (var receipt in exportManager.GetReceipts(reportID))
            {
                if (!fileSystemService.FileExists(receipt.Filename))
                {
                    listOfReceiptToDownload.Add(receipt);
                }
            }
            if (listOfReceiptToDownload.Count > 0)
            {
                // The progress dialog is disposed by the using block, so it closes whether the
                // download succeeds or throws.
                using (var pDlg = UserDialogs.Instance.Progress(new Acr.UserDialogs.ProgressDialogConfig { AutoShow = true, Title = string.Empty }))
                {
                    pDlg.Title = CoreHelper.MobileStrings("DOWNLOADING");
                    try
                    {
                        // Any failure in the download is ignored and cloning continues.
                        await DC.Resolve<SyncMobileHelper>().DownloadReceipts(listOfReceiptToDownload.Select(d => d.ID).ToList());
                    }
                    catch
                    {
                    }
                }
            }
            var createExpenseTemplate = CoreMapper.MapToCreateExpenseTemplate(clone);
            // Uses the copy's AffectedUserID and ExpenseCategoryID, so the clone keeps the
            // original owner and category.
            ExpenseModel expclone = await expenseManager.CloneExpense(clone.AffectedUserID, reportID, clone.ExpenseCategoryID.Value, createExpenseTemplate);
            // The expense returned by CloneExpense is saved before the Clone result is reported.
            expenseManager.Save(expclone);

            onExpenseEditResult(new ExpenseEditViewModel.NavigationResult
            {
                Result = ViewModelResult.Clone,
                ExpenseID = expclone.ID,

            });
        }

        /// <summary>
        /// Deletes an expense and updates both the backing list _expenses and the bound Expenses
        /// collection. A per-diem expense takes every expense of its per-diem with it. Totals and
        /// header bindings are refreshed afterwards. showToast lets callers skip the confirmation
        /// toast.
        /// </summary>
        private void deleteExpense(ExpenseItem expense, bool showToast = true)
        {
            try
            {
                if (expense.ExpenseBase.ExpensePerDiemExpenseID != null)
                {
                    dailyAllowanceManager.DeleteExpenses(
                        new ExpensePerDiemExpenseIDModel
                        {
                            ID = expense.ExpenseBase.ExpensePerDiemExpenseID.Value
                        });
                    // All perdiems expenses are removed from the report's list and the view so we use the linked perdiem id to remove them
                    _expenses.RemoveAll(e => e.ExpenseBase.ExpensePerDiemID == expense.ExpenseBase.ExpensePerDiemID);
                    // Removing by ExpensePerDiemID from both collections drops every expense of
                    // the deleted per-diem, not only the one tapped.
                    CoreHelper.RemoveAll(Expenses, e => e.ExpenseBase.ExpensePerDiemID == expense.ExpenseBase.ExpensePerDiemID);
                }
                else
                {
                    // Delete returns the expenses it affected, which can include other expenses
                    // linked to this one.
                    var deletedExpenses = expenseManager.Delete(
                        new ExpenseIDModel
                        {
                            ID = expense.ID
                        });
                    _expenses.RemoveAll(e => e.ID == expense.ID);
                    // Keeps the other affected expenses of this report, without duplicates.
                    // Example: deleting 5 returns 5, 8, 8 and 11 (from another report), which
                    // gives [8].
                    var otherExpenseIdsAffected = deletedExpenses
                        .Where(e => e.ExpenseReportID == report.ID && e.ID != expense.ID)
                        .Select(e => e.ID).Distinct().ToList(); // Get list of split allocated IDs

                    // Update parents allocated amounts
                    updateExpensesInfos(otherExpenseIdsAffected);

                    // The non-per-diem branch rebuilds the displayed list through refreshExpenses
                    // instead of removing items from Expenses directly.
                    refreshExpenses();
                }

                // Sync and the notifications below run for both branches, after the local lists
                // have been updated.
                RequestSync();
                if (showToast)
                {
                    UserDialogs.Instance.Toast(new ToastConfig(CoreHelper.MobileStrings("EXPENSE_DELETED"))
                    {
                        BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorInfo),
                        Duration = ToastConfig.DefaultDuration
                    });
                }

                RaisePropertyChanged(() => ExpenseCount);
                RaisePropertyChanged(() => ReportAmount);
                RaisePropertyChanged(() => ReportAmountReimbursableText);
                RaisePropertyChanged(() => ShowAmountReimbursable);
                RaisePropertyChanged(() => AdvancePaymentManualCount);
                RaisePropertyChanged(() => ShowAdvancePaymentManual);
                RaisePropertyChanged(() => AdvancePaymentAmountText);
                RaisePropertyChanged(() => ShowAutoAdvancePaymentBalance);
                RaisePropertyChanged(() => AutoAdvancePaymentText);
                RaisePropertyChanged(() => AutoAdvancePaymentBalanceText);
                RaisePropertyChanged(() => AutoAdvancePaymentAmountAfterDeductionText);
                
                // Totals are recalculated after the property notifications; the empty-state view
                // is updated last, once the list reflects the deletion.
                calculTotal(true);
                updateShowEmptyView();
            }
            catch (Exception ex)
            {
                // Unexpected exceptions are logged; obsarioException instances are only shown to
                // the user.
                if (!(ex is obsarioException))
                {
                    LogSelf();
                }
                CoreHelper.HandleException(ex);
            }
        }

        /// <summary>
        /// Applies a status picked in the status selector. Corporate and AdvancedCorporate accounts
        /// return at once, without even raising notifications. For others, the status is written
        /// only when it differs from the report's actual status. raiseStatusChanged runs whether or
        /// not anything was written.
        /// </summary>
        private void statusChanged()
        {
            if (CoreHelper.Context.Me.AccountType == MeAccount.AccountType.AdvancedCorporate || CoreHelper.Context.Me.AccountType == MeAccount.AccountType.Corporate)
                return; // No change

            if (_selectedStatus.Code != report.GetActualStatus())
            {
                // Pending report edits are saved before SetNewStatus is called, with an empty
                // comment.
                saveReport();

                reportManager.SetNewStatus(
                    new ReportIDModel { ID = report.ID },
                    _selectedStatus.Code, "");
                RequestSync();

                // For Business account, display a hint upon first report status change
                if (CoreHelper.Context.Me.AccountType == MeAccount.AccountType.Pro)
                {
                    var userManager = DC.Resolve<IUserManager>();
                    var user = userManager.GetUser(CoreHelper.Context.Me.ID);
                    // Any value other than "true" shows the hint. The parameter is set and saved
                    // before the alert, so the hint appears only once per user.
                    if (user.GetParameter(UserParameters.IsBusinessReportStatusHintShown) != "true")
                    {
                        user.SetParameter(UserParameters.IsBusinessReportStatusHintShown, "true");
                        userManager.Save(user);
                        UserDialogs.Instance.Alert(new AlertConfig {
                            Title = obsarioApp.INFORMATION,
                            Message = obsarioApp.BUSINESS_REPORT_STATUS_HINT
                        });
                    }
                }
            }

            raiseStatusChanged();
        }

        /// <summary>
        /// Notifies every binding that depends on the status, including Editable and the auto
        /// advance-payment texts.
        /// </summary>
        private void raiseStatusChanged()
        {
            RaisePropertyChanged(() => SelectedStatus);
            RaisePropertyChanged(() => Editable);
            RaisePropertyChanged(() => StatusCode);
            RaisePropertyChanged(() => StatusColor);
            RaisePropertyChanged(() => StatusName);
            RaisePropertyChanged(() => ShowAutoAdvancePaymentBalance);
            RaisePropertyChanged(() => AutoAdvancePaymentText);
            RaisePropertyChanged(() => AutoAdvancePaymentBalanceText);
            RaisePropertyChanged(() => AutoAdvancePaymentAmountAfterDeductionText);
            RaisePropertyChanged(() => ShowHeaderMessage);
            RaisePropertyChanged(() => IsHeaderDocUrlFilled);
        }

        /// <summary>
        /// Chooses which status buttons appear. Example: a Corporate account whose bank provider
        /// has transactions and whose report is of master type Reports gets ShowActions, which
        /// hides Submit and Recall. Without transactions, a draft without a sync error shows
        /// Submit. Any status other than Draft or Paid shows Recall. Free and Pro accounts get none
        /// of the three.
        /// </summary>
        private void updateShowStatusAction()
        {
            var me = ((MobileContext)context).Me;
            if (SelectedStatus == null || me == null)
            {
                // Without a selected status or a current user, neither Submit nor Recall is shown.
                ShowSubmit = false;
                ShowRecall = false;
            }
            else
            {
                ShowActions = me.AccountType != MeAccount.AccountType.Free 
                    && me.AccountType != MeAccount.AccountType.Pro 
                    && bankProvider.HasTransaction 
                    && report?.ReportMasterType.GetValueOrDefault("Reports") == ExpenseReportType.MasterType.Reports;
                ShowSubmit = !ShowActions
                    && SelectedStatus.Code == StatusCode.Draft
                    && me.AccountType != MeAccount.AccountType.Free
                    && me.AccountType != MeAccount.AccountType.Pro 
                    && report?.IsSyncError != true;
                ShowRecall = !ShowActions
                    && SelectedStatus.Code != StatusCode.Draft
                    && SelectedStatus.Code != StatusCode.Paid
                    && me.AccountType != MeAccount.AccountType.Free
                    && me.AccountType != MeAccount.AccountType.Pro;
            }
            // The combined flag is recomputed on both branches from the three flags.
            ShowStatusAction = ShowRecall || ShowSubmit || ShowActions;
        }

        private void doSync()
        {
            // Asks SyncHandler for a manual sync. RequestSync, used elsewhere in this file, is a
            // separate call.
            DC.Resolve<SyncHandler>().RequestManualSync();
        }

        /// <summary>
        /// Does nothing unless the context is a MobileContext. The hybrid warning is shown only
        /// when all four conditions hold; confirming it leads to the normal submit confirmation,
        /// and declining stops the submission.
        /// </summary>
        private void onSubmit()
        {
            if (context is not MobileContext mobileContext)
                return;

            var isReportSubmissionAndHybridMode = report.ReportMasterType != ExpenseReportType.MasterType.MissionOrders && mobileContext.Me.Account.AdvancePaymentMode == "ManualHybrid";
            var isHybridModeTimeout = mobileContext.Me.HasAdvancePaymentManualHybridTimeout;
            // True only when the expenses' summed amount, converted with UserConvertionRate, is
            // positive. Example: 10.00 and -10.00 at rate 1 sum to 0, so there is no warning.
            var reportAmount = _expenses.Sum(ex => (ex.ExpenseBase.AmountTTC * ex.ExpenseBase.UserConvertionRate).Fix(2)) > 0;
            var isElementsImpacted = AdvancePaymentManualTimeoutAffected != AdvancePaymentManualTimeoutTotal; // In order to show this message, all expenses refund should not be impacted by the manual hybrid mode limitation, as expenses are loaded for the connected user only

            if (isReportSubmissionAndHybridMode && isHybridModeTimeout && reportAmount && isElementsImpacted)
            {
                // The message's {{day}} placeholder becomes
                // AdvancePaymentManualHybridAffectedInDay, or 0 when that value is missing.
                UserDialogs.Instance.Confirm(new ConfirmConfig
                {
                    CancelText = appManager.Translate("NO"),
                    OkText = appManager.Translate("YES"),
                    Title = appManager.Translate("INFO_ADVANCE_SUBMIT"),
                    Message = appManager.Translate("EXPENSE_REPORT_ADVANCE_PAYMENT_HYBRID_TIMEOUT_SUBMIT_MESSAGE").Replace("{{day}}", (context as MobileContext).Me.Account.AdvancePaymentManualHybridAffectedInDay.GetValueOrDefault(0).ToString()),
                    OnAction = r => { if (r) { dialogSubmit(); }},
                });
            }
            else
            {
                dialogSubmit();
            }
        }

        /// <summary>
        /// Standard submit confirmation. Mission orders name the element type in the message, while
        /// other reports use the expense report message. Choosing No does nothing.
        /// </summary>
        private void dialogSubmit()
        {
            UserDialogs.Instance.Confirm(new ConfirmConfig
            {
                CancelText = appManager.Translate("NO"),
                OkText = appManager.Translate("YES"),
                Title = appManager.Translate("REPORT_SUBMIT"),
                Message = report?.ReportMasterType == ExpenseReportType.MasterType.MissionOrders
                    ? obsarioApp.ELEMENT_SUBMIT_MESSAGE.Replace("{{elementName}}", appManager.Translate(SelectedReportType.ElementName))
                    : obsarioApp.EXPENSE_REPORT_SUBMIT_MESSAGE,
                OnAction = async r =>
                {
                    if (r)
                    {
                        // Pending edits are saved before the submit call, and the submit call is
                        // awaited inside the dialog callback.
                        saveReport();
                        await submitReportAsync();
                    }
                }
            });
        }

        /// <summary>
        /// Submits the report, then updates the local state to Submitted without reloading the
        /// report. ReportCheckException goes to tryToSubmit and CardTransactionReportException goes
        /// to handleSubmitException. These catches come before the general one, so those two types
        /// never reach it.
        /// </summary>
        private async Task submitReportAsync()
        {
            try
            {
                // RealUserID is null when GetRealUser returns null; otherwise it holds that user's
                // UserID.
                int? realUserID = availableAccountService.GetRealUser()?.UserID;

                await reportManager.Submit(new ReportIDModel { ID = report.ID, RealUserID = realUserID });

                RequestSync();

                // The status object is taken from _status, so SelectedStatus points at the same
                // instance the status list uses.
                _selectedStatus = _status.First(s => s.Code == StatusCode.Submitted);
                raiseStatusChanged();
                // Runs after the status is set to Submitted, so Submit is hidden. Recall appears
                // unless ShowActions is set.
                updateShowStatusAction();

                string successMessageTranslationKey = report.ReportMasterType == ExpenseReportType.MasterType.MissionOrders
                    ? "ELEMENT_SUBMIT_SUCCESS"
                    : "REPORT_SUBMIT_SUCCESS";
                // The {{name}} placeholder in the success text is replaced with the report's Name.
                UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate(successMessageTranslationKey).Replace("{{name}}", Name))
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorInfo)
                });
            }
            catch (ReportCheckException rex)
            {
                await tryToSubmit(rex);
            }
            catch (CardTransactionReportException cardex)
            {
                handleSubmitException(cardex);
            }
            catch (Exception e)
            {
                if (!(e is obsarioException))
                {
                    LogSelf();
                }
                // The extra true argument is passed only here, for failures while submitting.
                CoreHelper.HandleException(e, true);
            }
        }
    }
}
