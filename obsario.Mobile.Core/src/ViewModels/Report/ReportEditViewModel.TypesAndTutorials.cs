/*
 * Declares the report edit screen's navigation parameter and result and its tutorial event
 * arguments, along with handlers that connect the report to its child screens. Results from the
 * advance-payment screen change the shared report object, and results from the expense editor
 * reload the details. The expense-edit and contextual-action handlers save the report before they
 * move on. On a failed submit, tryToSubmit turns a ReportCheckException into one translated
 * message and then shows one of three dialogs: a bank-info prompt that leads to settings, a
 * confirm that marks old expenses non-reimbursable and resubmits, or a plain alert.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Linq;
using System.Net.Http.Headers;
using System.Net.Http;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Converters;
using obsario.Common;
using obsario.Model;
using obsario.Model.Enumerations;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Provider;
using obsario.Resources;
using ZXing.Client.Result;
using ZendaNoFramework;
using SkiaSharp;
using Acr.UserDialogs;
using Humanizer;
using ZXing;
using obsario.common;
using TinyMessenger;

namespace obsario.Mobile.Core.ViewModels.Report
{
    public partial class ReportEditViewModel : BaseViewModel<ReportEditViewModel.NavigationParameter, ReportEditViewModel.NavigationResult>
    {
        public class NavigationParameter
        {
            public string messageId { get; set; }
            public long ID { get; set; }

            public int ReportTypeID { get; set; }
            public string CurrentReportDisplayStatusName { get; set; }

            public bool ShouldNavigateToMainViewWhenCancel { get; set; }
        }

        public class NavigationResult
        {
            public int ReportID { get; set; }
            public ViewModelResult Result { get; set; }
        }

        /// <summary>
        /// On Ok, copies the amount, comment and currency ID into the request, creating it first if
        /// it is absent. On Delete, drops the request. Any other result changes nothing but still
        /// refreshes the bindings.
        /// </summary>
        private void onAdvancePaymentRequested(ReportAdvancePaymentRequestViewModel.NavigationResult obj)
        {
            if (obj.Result == ViewModelResult.Ok)
            {
                if (report.AdvancePaymentRequest == null)
                {
                    report.AdvancePaymentRequest = new AdvancePaymentRequestDisplayModel();
                }
                report.AdvancePaymentRequest.Amount = obj.AdvanceRequestAmount;
                report.AdvancePaymentRequest.Comment = obj.AdvanceRequestComment;
                report.AdvancePaymentRequest.DeviseID = obj.AdvanceRequestDeviseID;

            }
            else if (obj.Result == ViewModelResult.Delete)
            {
                report.AdvancePaymentRequest = null;
            }
            // These are raised after every branch so that bound views re-read the advance-payment
            // state.
            RaisePropertyChanged(() => AdvancePaymentRequestAmount);
            RaisePropertyChanged(() => HasNoAdvancePaymentRequest);
            RaisePropertyChanged(() => ShowAdvancePaymentRequest);
            RaisePropertyChanged(() => ShowAdvancePayment);
            RaisePropertyChanged(() => AdvancePaymentManualAddOn);
            RaisePropertyChanged(() => AdvancePaymentRequestAmountAddOn);
        }

        /// <summary>
        /// Raises the advance-payment tutorial only when manual advance payment is shown, none
        /// exist yet and the current user has it assigned. The persisted AppSettings flag then
        /// blocks it from being raised again.
        /// </summary>
        public void tutoAdvancePayment()
        {
            if (!(ShowAdvancePaymentManual && AdvancePaymentManualCount == 0 && ((MobileContext)context).Me.HasAdvancePaymentManualAffected))
            {
                return;
            }
            this.RunOnView(() =>
            {
                this.InvokeOnMainThread(() =>
                {
                    // The flag is checked and set inside the same main-thread callback, so a
                    // second queued call finds it already set.
                    if (AppSettings.IsTutoAdvancePaymentShow) return;
                    AppSettings.IsTutoAdvancePaymentShow = true;
                    TutoRequested?.Invoke(this, new TutoRequestEventArgs
                    {
                        IsTutoAdvancePayment = true
                    });
                });
            });
        }

        public void onOpenDocUrl()
        {
            DC.Resolve<IShareService>().OpenWebBrowser(_headerDocUrl);
        }

        private static readonly object expenseItemLocker = new object();
        /// <summary>
        /// Saves the report, then gets a numeric expense ID from the detail's ID and UniqueID pair,
        /// then opens the expense editor with that ID.
        /// </summary>
        public void onEditDetail()
        {
            saveReport();
            long id = expenseProvider.EnsureExpenseID(_detail.ID, _detail.UniqueID);

            // The expense can be edited only when the report is editable and the type's
            // CanModifyExpense is exactly "YesBoth". An editable report with any other value opens
            // the expense read-only.
            bool editable = Editable && SelectedReportType.CanModifyExpense == "YesBoth";

            var param = new ExpenseEditViewModel.NavigationParameter
            {
                ExpenseID = (int)id,
                ExpenseUniqueID = _detail.UniqueID,
                ReportID = report.ID,
                ReportUniqueID = report.UniqueID,
                EditDisabled = !editable,
                ReportSubmited = !Editable,
                SyncErrorReport = report.IsSyncError.GetValueOrDefault()
            };

            ShowViewModelForResult<ExpenseEditViewModel, ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>(param, onDetailEditResult);
        }

        /// <summary>
        /// Ignores what the result contains; every outcome, cancel included, reloads the details.
        /// </summary>
        void onDetailEditResult(ExpenseEditViewModel.NavigationResult result)
        {
            loadDetails();
        }

        /// <summary>
        /// Skips the category chooser by picking the per-diem category, or else the km category. If
        /// neither exists, only an alert is shown and nothing is saved.
        /// </summary>
        void onContextualAction()
        {
            if (perDiemCat == null && kmCat == null)
            {
                UserDialogs.Instance.Alert(new AlertConfig { OkText = appManager.Translate("OK"), Message = CoreHelper.MobileStrings("NO_KM_CATEGORY_AVAILABLE") });
                return;
            }

            saveReport();
            // Passes a built Ok result to the chooser's own result handler. When both categories
            // exist, perDiemCat wins. kmCat is read only when perDiemCat is null, and the guard
            // above makes it non-null in that case.
            onCategoryChooserResult(new CategoryChooserViewModel.NavigationResult
            {
                CategoryID = perDiemCat?.ID ?? kmCat.ID,
                CategoryType = perDiemCat != null ? "PerDiem" : "Km",
                Result = ViewModelResult.Ok
            });
        }

        private static TinyMessageSubscriptionToken categoryChooserToken = null;

        /// <summary>
        /// Payload for TutoRequested; here only IsTutoAdvancePayment is set.
        /// </summary>
        public class TutoRequestEventArgs : EventArgs
        {
            public int ExpenseCount { get; set; }
            public bool IsTutoExpensePending { get; set; }
            public bool IsTutoAdvancePayment { get; set; }
        }


        /// <summary>
        /// The base text comes from the first matching case, in this order: incomplete lines, extra
        /// dates, blocking alerts, missing bank info. Plural keys are used for counts above 1, and
        /// mission-order keys are used when ReportMasterType is "MissionOrders". For example,
        /// IncompleteCount 3 with BlockingAlert 2 gives only the plural incomplete text, with
        /// {{incomplete}} replaced by 3.
        /// </summary>
        public async Task tryToSubmit(ReportCheckException rex)
        {
            string message = string.Empty;

            if (rex.IncompleteCount > 1)
                message = Translate(report.ReportMasterType == "MissionOrders" ? "MISSION_ORDER_SUBMIT_INCOMPLETES_LINE1" : "REPORT_SUBMIT_INCOMPLETES_LINE1"
                    ).Replace("{{incomplete}}", rex.IncompleteCount.ToString());
            else if (rex.IncompleteCount > 0)
                message = Translate(report.ReportMasterType == "MissionOrders" ? "MISSION_ORDER_SUBMIT_INCOMPLETE_LINE1" : "REPORT_SUBMIT_INCOMPLETE_LINE1"
                    ).Replace("{{incomplete}}", rex.IncompleteCount.ToString());
            else if (rex.DatesSup != null && rex.DatesSup > 0)
                message = Translate("ERROR_MESSAGE_REPORT_DATES_SUPS"
                    ).Replace("{{datecount}}", rex.DatesSup.ToString());
            else if (rex.BlockingAlert > 1)
                message = Translate(report.ReportMasterType == "MissionOrders" ? "MISSION_ORDER_SUBMIT_BLOCKINGS_LINE1" : "REPORT_SUBMIT_BLOCKINGS_LINE1"
                    ).Replace("{{blocking}}", rex.BlockingAlert.ToString());
            else if (rex.BlockingAlert > 0)
                message = Translate(report.ReportMasterType == "MissionOrders" ? "MISSION_ORDER_SUBMIT_BLOCKING_LINE1" : "REPORT_SUBMIT_BLOCKING_LINE1"
                    ).Replace("{{blocking}}", rex.BlockingAlert.ToString());
            else if (rex.MissingBankInfo)
                message = Translate("REPORT_SUBMIT_BANKINFO_ERROR").Replace("{{name}}", report.Name);

            var vehicleSrv = DC.Resolve<IVehicleProvider>();
            // Vehicle lines are added only when some vehicles are flagged and none of them lacks a
            // registration. The check mail is sent for the first vehicle only. Each line starts
            // with a newline once the message is no longer empty.
            if (rex.Vehicles != null && rex.Vehicles.Any() && rex.VehiclesWithoutRegistration?.Any() != true)
            {
                await CoreHelper.SendCheckVehiculeMail(report.UniqueID, rex.Vehicles[0]);
                foreach (var vehicleId in rex.Vehicles)
                {
                    if (message != string.Empty)
                        message += "\n";
                    var vehicle = vehicleSrv.GetVehicle(vehicleId);
                    message += Translate("REPORT_SUBMIT_VEHICLE_DETAIL").Replace("{{name}}", vehicle.DisplayName());
                }
            }
            // Adds one line per vehicle without a registration. When the account requires vehicle
            // approval, the key also depends on whether that vehicle appears in Vehicles.
            if (rex.VehiclesWithoutRegistration?.Any() == true)
            {
                var sb = new StringBuilder();
                foreach (var vehicleId in rex.VehiclesWithoutRegistration)
                {
                    sb.Clear();
                    if (message != string.Empty)
                        sb.Append("\n");
                    var vehicle = vehicleSrv.GetVehicle(vehicleId);
                    var isInvalidated = rex.Vehicles?.Any(v => v == vehicleId) == true;
                    sb.Append(
                        Translate(CoreHelper.Context.Me.VehiclesNeedApproval
                            ? (isInvalidated ? "REPORT_SUBMIT_VEHICLE_REGISTRATION_LIMITED_NOTVALIDATED" : "REPORT_SUBMIT_VEHICLE_REGISTRATION_LIMITED")
                            : "REPORT_SUBMIT_VEHICLE_REGISTRATION")
                        .Replace("{{name}}", vehicle.DisplayName()));
                    message += sb.ToString();
                }
            }

            // For mission orders, the title contains the account's own singular name for them;
            // other reports use a fixed title.
            string title = report.ReportMasterType == "MissionOrders" ? Translate("MISSION_ORDER_SUBMIT_ERROR_TITLE").Replace("{{elementName}}", Translate(CoreHelper.Context.Me.Account.MissionOrderSingularNameTradCode)) : Translate("REPORT_SUBMIT_ERROR_TITLE");

            // Bank info comes first, then rejected expenses, then the plain alert.
            if (rex.MissingBankInfo)
            {
                UserDialogs.Instance.Confirm(new ConfirmConfig()
                {
                    Title = title,
                    OkText = Translate("REPORT_SUBMIT_SET_BANKINFO"),
                    Message = message,
                    CancelText = Translate("CLOSE"),
                    OnAction = r =>
                    {
                        if (r)
                        {
                            // Closes this screen, then after 250 ms asks the main view to open
                            // settings, without awaiting the delay.
                            Close(this);
                            Task.Delay(250).ContinueWith(
                                t =>
                                {
                                    MainViewMessenger.RaiseGoToSettings();
                                });
                        }
                    }
                });
            }
            else if (rex.RejectedExpenses != null && rex.RejectedExpenses.Any())
            {
                // Replaces the message built above. RejectOldExpenseAfterInDay must have a value
                // here, because .Value is read.
                message = string.Format(Translate("REJECT_OLD_EXPENSE_SUBMIT_MESSAGE_PART1"), SelectedReportType.RejectOldExpenseAfterInDay.Value) + "\n";
                // A date format with the user's DateFormatID must exist, because First throws if
                // none matches.
                var dateFormat = appManager.DateFormats.First(dailyAllowanceManager => dailyAllowanceManager.ID == ((UserModel)connectedUser).DateFormatID);
                var categories = categoryManager.GetCategories(SelectedReportType.ID, 0);
                message += formatExpenseList(categories, dateFormat.Format, rex.RejectedExpenses);
                // Any <strong> tags are removed, so the dialog gets plain text.
                message += "\n" + "\n" + Translate("REJECT_OLD_EXPENSE_SUBMIT_MESSAGE_PART2").Replace("<strong>", string.Empty).Replace("</strong>", string.Empty);

                UserDialogs.Instance.Confirm(new ConfirmConfig()
                {
                    Title = title,
                    OkText = Translate("CONTINUE"),
                    Message = message,
                    CancelText = Translate("CANCEL"),
                    OnAction = r =>
                    {
                        if (r)
                        {
                            // On Continue, marks the rejected expenses non-reimbursable, reloads
                            // _expenses from the store, refreshes the list and totals, then
                            // resubmits without awaiting.
                            expenseManager.SetNonReimbursable(rex.RejectedExpenses.Select(e => (int)e.ID).ToList());
                            var expenses = expenseManager.GetExpenseViews(new ExpenseQueryOptions { ReportID = report.ID, IncludeMetadatas = true });
                            _expenses.Clear();
                            _expenses.AddRange(expenses.Select(mapExpenseDisplayToViewModel));
                            refreshExpenses();
                            calculTotal();

                            submitReportAsync();
                        }
                    }
                });
            }
            else
            {
                // Used when neither special case applies: one OK alert with the built message.
                UserDialogs.Instance.Alert(new AlertConfig()
                {
                    Title = title,
                    OkText = Translate("OK"),
                    Message = message
                });
            }
        }
    }
}
