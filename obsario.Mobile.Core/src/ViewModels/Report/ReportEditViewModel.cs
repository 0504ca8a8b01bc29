/*
 * Holds the bindable state of a report edit screen. Most wording properties pick request or
 * expense text by comparing `SelectedReportType.MasterType` with "MissionOrders". `report`,
 * `_expenses`, `_selectedStatus` and `SelectedReportType` are the shared state from which the
 * editability, header, amount and advance-payment properties are derived on every read.
 * `_expenses` is copied into the bound `Expenses` collection by `refreshExpenses`. `report`,
 * `_expenses`, `SelectedReportType` and a `MobileContext` in `context` must be in place before the
 * view reads most properties, because several getters dereference them without null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using ZendaNoFramework;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.common.Helpers;
using obsario.common.Models;
using obsario.Model;
using obsario.Model.Manager;
using obsario.Provider;
using TinyMessenger;
using MvvmCross;
using Microsoft.Maui.ApplicationModel;

namespace obsario.Mobile.Core.ViewModels.Report {
    public partial class ReportEditViewModel : BaseViewModel<ReportEditViewModel.NavigationParameter, ReportEditViewModel.NavigationResult> {
        /// <summary>
        /// Fields marked `[InjectField]` are not assigned anywhere in this code. Every property
        /// that calls `appManager`, `context`, `connectedUser` or `categoryManager` depends on them
        /// having been filled before the view binds.
        /// </summary>
        [InjectField]
        private IExpenseManager expenseManager;

        [InjectField]
        private IReportManager reportManager;

        [InjectField]
        private ConnectedUser connectedUser;

        [InjectField]
        private IAppManager appManager;

        [InjectField]
        private In2fContext context;

        [InjectField]
        private ICategoryManager categoryManager;

        [InjectField]
        private IExpensePendingManager expensePendingManager;

        [InjectField]
        private IDailyAllowanceManager dailyAllowanceManager;

        [InjectField]
        private IExpenseProvider expenseProvider;

        [InjectField]
        private OcrAssistant ocrAssistant;

        [InjectField]
        private IBankProvider bankProvider;

        [InjectField]
        private ITinyMessengerHub messengerHub;

        [InjectField]
        private IIssuedCardManager issuedCardManager;

        [InjectField]
        private IAdvancePaymentManager advancePaymentManager;

        [InjectField]
        private IAvailableAccountService availableAccountService;

        /// <summary>
        /// When `SelectedReportType` is null, `?.` yields null, which is not equal to
        /// "MissionOrders", so the expense wording is used. The wording properties that follow
        /// resolve a null type the same way.
        /// </summary>
        public string NoExpenseFoundText => this.SelectedReportType?.MasterType == "MissionOrders"
            ? obsario.Resources.MobileStrings.NO_EXPENSE_REQUEST_FOUND
            : obsario.Resources.MobileStrings.NO_EXPENSE_FOUND;

        public string NoExpenseFoundHint => this.SelectedReportType?.MasterType == "MissionOrders"
            ? obsario.Resources.MobileStrings.NO_EXPENSE_REQUEST_FOUND_HINT_V2
            : obsario.Resources.MobileStrings.NO_EXPENSE_FOUND_HINT_V2;

        public string NewExpenseText => this.SelectedReportType?.MasterType == "MissionOrders"
            ? this.appManager.Translate("DASHBOARD_NEW_EXPENSE_REQUEST")
            : this.appManager.Translate("DASHBOARD_NEW_EXPENSE");

        public string NewExpenseManuallyText => this.SelectedReportType?.MasterType == "MissionOrders"
            ? this.appManager.Translate("NEW_EXPENSE_REQUEST_MANUALLY")
            : this.appManager.Translate("NEW_EXPENSE_MANUALLY");

        public string ExpensePendingCreateText => this.SelectedReportType?.MasterType == "MissionOrders"
            ? this.appManager.Translate("EXPENSE_REQUEST_PENDING_CREATE")
            : this.appManager.Translate("EXPENSE_PENDING_CREATE");

        public string TitleHint => this.SelectedReportType?.MasterType == "MissionOrders"
            ? this.appManager.Translate("MISSION_ORDER_TITLE")
            : obsario.Resources.MobileStrings.EXPENSE_REPORT_NAME_MOBILE;

        public string TitlePlaceholder => this.SelectedReportType?.MasterType == "MissionOrders"
            ? this.appManager.Translate("MISSION_ORDER_TITLE")
            : this.appManager.Translate("EXPENSE_REPORT_NAME");

        /// <summary>
        /// Backing field for `StatusList`. That getter raises no notification of its own, so the
        /// bound list only refreshes through changes to this collection itself.
        /// </summary>
        private ObservableCollection<StatusModel> _status;
        private StatusModel _selectedStatus;
        private bool _ShowSubmit;
        private bool _ShowRecall;
        private bool _ShowActions;
        private bool _ShowStatusAction;
        private bool _ShowEmptyView;

        /// <summary>
        /// The getter returns an empty string when no report is loaded, but the setter writes to
        /// `report.Name` directly, so it requires a loaded report. Setting the name also copies it
        /// into `Title`, so the page title follows edits.
        /// </summary>
        public string Name {
            get => this.report?.Name ?? string.Empty;
            set {
                this.report.Name = value;
                Title = this.Name;
                this.RaisePropertyChanged(() => this.Name);
            }
        }

        /// <summary>
        /// A status's `StatusDisplay` text is preferred. Only when it is null is the status
        /// `TradCode` translated, and no status gives an empty string.
        /// </summary>
        public string StatusName => this.SelectedStatus == null
            ? string.Empty
            : this.SelectedStatus.StatusDisplay ?? this.appManager.Translate(this.SelectedStatus.TradCode);

        /// <summary>
        /// The color comes from `StatusCode`, so with no selected status it is the color for
        /// `Editing`.
        /// </summary>
        public System.Drawing.Color StatusColor => CoreHelper.GetStatusColor(this.StatusCode);

        /// <summary>
        /// With no selected status this falls back to `Editing`, which is also the state in which
        /// `isEditable` allows changes.
        /// </summary>
        public StatusCode  StatusCode => this.SelectedStatus?.Code ?? StatusCode.Editing;

        public ObservableCollection<StatusModel> StatusList => this._status;

        /// <summary>
        /// The first non-null assignment, made while the field is still null, is stored silently:
        /// there is no `statusChanged` call and no notification. Only later changes run
        /// `statusChanged`. Example: null → Editing is silent, then Editing → Waiting calls
        /// `statusChanged`. After the status is set back to null, the next assignment is silent
        /// again.
        /// </summary>
        public StatusModel SelectedStatus {
            get => this._selectedStatus;
            set {
                if (value == this._selectedStatus)
                    return;
                if (this._selectedStatus is null) {
                    this._selectedStatus = value;
                    return;
                }

                this._selectedStatus = value;
                this.statusChanged();
            }
        }

        public bool ShowSubmit {
            get => this._ShowSubmit;
            set {
                this._ShowSubmit = value;
                RaisePropertyChanged(() => ShowSubmit);
            }
        }

        public bool ShowRecall {
            get => this._ShowRecall;
            set {
                this._ShowRecall = value;
                RaisePropertyChanged(() => ShowRecall);
            }
        }

        public bool ShowActions {
            get => this._ShowActions;
            set {
                this._ShowActions = value;
                RaisePropertyChanged(() => ShowActions);
            }
        }

        public bool ShowStatusAction {
            get => this._ShowStatusAction;
            set {
                this._ShowStatusAction = value;
                RaisePropertyChanged(() => ShowStatusAction);
            }
        }

        /// <summary>
        /// The equality check skips redundant notifications. `ShowEmptyViewHeaderIos` is raised as
        /// well because it is derived from this value.
        /// </summary>
        public bool ShowEmptyView {
            get => this._ShowEmptyView;
            set {
                if (this._ShowEmptyView == value)
                    return;
                this._ShowEmptyView = value;
                RaisePropertyChanged(() => ShowEmptyView);
                RaisePropertyChanged(() => ShowEmptyViewHeaderIos);
            }
        }

        /// <summary>
        /// The iOS header stays visible over an empty list when an advance payment request block
        /// must still be shown.
        /// </summary>
        public bool ShowEmptyViewHeaderIos => !this.ShowEmptyView || this.ShowAdvancePaymentRequest;

        private int? _AdvancePaymentManualCount;
        /// <summary>
        /// Every property whose result reads this count is re-raised here, because none of them
        /// store their own value.
        /// </summary>
        public int? AdvancePaymentManualCount {
            get => this._AdvancePaymentManualCount;
            set {
                this._AdvancePaymentManualCount = value;
                this.RaisePropertyChanged(() => this.AdvancePaymentManualCount);
                this.RaisePropertyChanged(() => this.AdvancePaymentManualCountText);
                this.RaisePropertyChanged(() => this.HasNoAdvancePaymentManual);
                this.RaisePropertyChanged(() => this.ShowAdvancePaymentManual);
                this.RaisePropertyChanged(() => ShowAdvancePayment);
                this.RaisePropertyChanged(() => this.AdvancePaymentManualAddOn);
                this.RaisePropertyChanged(() => this.AdvancePaymentRequestAmountAddOn);
            }
        }

        private int? _AdvancePaymentManualTimeoutAffected;
        /// <summary>
        /// The value is only stored and notified here; no getter in this class reads it.
        /// </summary>
        public int? AdvancePaymentManualTimeoutAffected {
            get => this._AdvancePaymentManualTimeoutAffected;
            set {
                this._AdvancePaymentManualTimeoutAffected = value;
                this.RaisePropertyChanged(() => this.AdvancePaymentManualTimeoutAffected);
            }
        }

        private int? _AdvancePaymentManualTimeoutTotal;
        public int? AdvancePaymentManualTimeoutTotal {
            get => this._AdvancePaymentManualTimeoutTotal;
            set {
                this._AdvancePaymentManualTimeoutTotal = value;
                this.RaisePropertyChanged(() => this.AdvancePaymentManualTimeoutTotal);
            }
        }

        private long? companyDeviseID;
        private ExpenseReportTypeModel _selectedReportType;
        /// <summary>
        /// The setter dereferences `value` and `_selectedReportType` unconditionally, so null must
        /// not be assigned. The report's type ID is only written when a report is already loaded.
        /// </summary>
        public ExpenseReportTypeModel SelectedReportType {
            get => this._selectedReportType;
            set {
                this._selectedReportType = value;
                if (this.report != null) {
                    this.report.ExpenseReportTypeID = value.ID;
                }

                // Each header text is overwritten only when the new type has a non-empty code.
                // Switching to a type without one keeps the previous type's translated text.
                if (!string.IsNullOrEmpty(this._selectedReportType.HeaderInfoTitleTradCode)) {
                    this.HeaderTitle = this.appManager.Translate(this._selectedReportType.HeaderInfoTitleTradCode);
                }

                if (!string.IsNullOrEmpty(this._selectedReportType.HeaderInfoTradCode)) {
                    this.HeaderMessage = this.appManager.Translate(this._selectedReportType.HeaderInfoTradCode);
                }

                if (!string.IsNullOrEmpty(this._selectedReportType.HeaderInfoDocTradCode)) {
                    this.HeaderDocUrl = this.appManager.Translate(this._selectedReportType.HeaderInfoDocTradCode);
                }

                // The helper runs before the notifications below, so bindings that re-read the
                // type see it after the helper has processed it with the connected user.
                CommonHelper.SetReportTypeMasterTypeName(this._selectedReportType, this.connectedUser);

                // Only these dependents are raised. Other `MasterType`-based wording, such as
                // `NoExpenseFoundText` or `ExpenseCount`, refreshes only when something else
                // raises it.
                this.RaisePropertyChanged(() => this.SelectedReportType);
                this.RaisePropertyChanged(() => this.TitleHint);
                this.RaisePropertyChanged(() => this.TitlePlaceholder);
                this.RaisePropertyChanged(() => this.ShowHeaderMessage);
            }
        }

        private string _headerTitle;

        public string HeaderTitle {
            get => this._headerTitle;
            set {
                this._headerTitle = value;
                this.RaisePropertyChanged(() => this.HeaderTitle);
            }
        }

        private string _headerMessage;

        public string HeaderMessage {
            get => this._headerMessage;
            set {
                this._headerMessage = value;
                this.RaisePropertyChanged(() => this.HeaderMessage);
            }
        }

        private string _headerDocUrl;

        public string HeaderDocUrl {
            get { return this._headerDocUrl; }
            set {
                this._headerDocUrl = value;
                this.RaisePropertyChanged(() => this.HeaderDocUrl);
            }
        }

        /// <summary>
        /// A null `DisplayHeaderInformations` flag counts as false, so the header is hidden unless
        /// the type explicitly allows it.
        /// </summary>
        private bool isDisplayHeaderAllowed => this.SelectedReportType != null && this.SelectedReportType.DisplayHeaderInformations.GetValueOrDefault();

        /// <summary>
        /// The header title counts as filled only if it differs from the raw code. Example: code
        /// "HDR" with `HeaderTitle` "HDR" is not filled, while a different translated text is.
        /// </summary>
        private bool isHeaderTitleFilled =>
            !string.IsNullOrEmpty(this.HeaderTitle) &&
            this.SelectedReportType != null &&
            !string.IsNullOrEmpty(this.SelectedReportType.HeaderInfoTitleTradCode) &&
            this.HeaderTitle != this.SelectedReportType.HeaderInfoTitleTradCode;

        private bool isHeaderMessageFilled =>
            !string.IsNullOrEmpty(this.HeaderMessage) &&
            this.SelectedReportType != null &&
            !string.IsNullOrEmpty(this.SelectedReportType.HeaderInfoTradCode) &&
            this.HeaderMessage != this.SelectedReportType.HeaderInfoTradCode;

        /// <summary>
        /// This uses the same rule as the title and message checks, and additionally requires the
        /// selected status to be `Editing`. A null status fails it.
        /// </summary>
        public bool IsHeaderDocUrlFilled =>
            !string.IsNullOrEmpty(this.HeaderDocUrl) &&
            this.SelectedReportType != null &&
            !string.IsNullOrEmpty(this.SelectedReportType.HeaderInfoDocTradCode) &&
            this.HeaderDocUrl != this.SelectedReportType.HeaderInfoDocTradCode &&
            this._selectedStatus != null &&
            this._selectedStatus.Code == StatusCode.Editing;

        /// <summary>
        /// The title and message must both be filled, but the document link is not required.
        /// `IsHeaderDocUrlFilled` is exposed separately for that part.
        /// </summary>
        public bool ShowHeaderMessage => this.isDisplayHeaderAllowed &&
                                         this.isHeaderTitleFilled &&
                                         this.isHeaderMessageFilled &&
                                         this._selectedStatus != null &&
                                         this._selectedStatus.Code == StatusCode.Editing;

        private ObservableCollection<ExpenseReportTypeModel> _ReportTypes;

        public ObservableCollection<ExpenseReportTypeModel> ReportTypes {
            get => this._ReportTypes;

            set {
                this._ReportTypes = value;
                this.RaisePropertyChanged(() => this.ReportTypes);
            }
        }

        private ObservableCollection<ExpenseItem> _expensesOc;

        public ObservableCollection<ExpenseItem> Expenses => this._expensesOc;

        private List<ExpenseItem> _expenses;
        private string currency;

        /// <summary>
        /// Rebuilds the bound collection from `_expenses` on the main thread, under a lock so that
        /// concurrent refreshes do not interleave `Clear` and `Add`.
        /// </summary>
        private void refreshExpenses() {
            this.InvokeOnMainThread(() => {
                                        lock (expenseItemLocker) {
                                            // The collection is cleared first, so a null
                                            // `_expenses` leaves the view with an empty list
                                            // rather than stale items.
                                            this._expensesOc.Clear();
                                            if (this._expenses != null) {
                                                // Items are ordered by newest date first, and ties
                                                // are broken by reference descending. Example: two
                                                // expenses on the same day with references "B" and
                                                // "A" show "B" first. `ToList` takes a snapshot
                                                // before the loop starts adding.
                                                foreach (var expenseItem in this._expenses
                                                                                .OrderByDescending(e => e.ExpenseBase.Date)
                                                                                .ThenByDescending(e => e.Reference)
                                                                                .ToList()) {
                                                    this._expensesOc.Add(expenseItem);
                                                    // Each item is re-raised as it is added, so row
                                                    // bindings pick up values that changed on the reused
                                                    // item objects.
                                                    expenseItem.RaiseAllPropertiesChanged();
                                                }
                                            }

                                            this.RaisePropertyChanged(() => this.Expenses);
                                        }
                                    },
                                    true);
        }

        /// <summary>
        /// The plural key is chosen only when there is more than one expense, so 0 and 1 both use
        /// the singular key. Example: 0 expenses gives the singular text with "{{count}}" replaced
        /// by "0". `_expenses` must not be null here.
        /// </summary>
        public string ExpenseCount => this.appManager
                                          .Translate(this._expenses.Count > 1
                                                         ? this.SelectedReportType?.MasterType == "MissionOrders"
                                                               ? "COUNT_EXPENSE_REQUESTS"
                                                               : "COUNT_EXPENSES"
                                                         : this.SelectedReportType?.MasterType == "MissionOrders"
                                                             ? "COUNT_EXPENSE_REQUEST"
                                                             : "COUNT_EXPENSE")
                                          .Replace("{{count}}", this._expenses.Count.ToString());

        private bool loadingPending;

        /// <summary>
        /// Each expense's `AmountTTC` is converted with its `UserConvertionRate` and fixed to 2
        /// decimals before summing. The total is therefore the sum of per-line fixed values: 10 ×
        /// 1.5 and 4 × 2 give 15.00 + 8.00 = 23.00. The result is formatted in the report's
        /// `currency`.
        /// </summary>
        public string ReportAmount => this.context
                                          .FormatAmount(this.connectedUser,
                                                        this._expenses.Sum(ex =>
                                                                               DecimalHelper.Fix(ex.ExpenseBase
                                                                                                   .AmountTTC *
                                                                                                 ex.ExpenseBase.UserConvertionRate
                                                                                               , 2))
                                                      , this.currency);

        public string ReportAmountReimbursableText => this.context
                                                          .FormatAmount(this.connectedUser,
                                                                        this.ReportReimbursableAmount
                                                                      , this.currency);

        /// <summary>
        /// While loading, this is false without touching `_expenses`. Otherwise it is true as soon
        /// as any expense shows a reimbursed amount or is flagged non-reimbursable.
        /// </summary>
        public bool ShowAmountReimbursable => this.Loading
                                                  ? false
                                                  : this._expenses.Any(e => e.ShowReimbursedAmount || e.IsNonRemboursable);

        /// <summary>
        /// There are three gates: the type must be "Reports", the account's advance mode must be
        /// "Manual" or "ManualHybrid", and the user must have manual advances assigned. `context`
        /// is cast to `MobileContext` without a check, so it must be one.
        /// </summary>
        public bool ShowAdvancePaymentManual {
            get {
                if (this.SelectedReportType?.MasterType != "Reports") {
                    return false;
                }

                if (!((context as MobileContext).Me.Account.AdvancePaymentMode == "Manual" ||
                      (context as MobileContext).Me.Account.AdvancePaymentMode == "ManualHybrid")) {
                    return false;
                }

                // A count of 0 shows the block only while the report is being edited, so an
                // advance can be added. A positive count shows it in any status. A null count
                // fails both comparisons and hides it.
                return (context as MobileContext).Me
                                                 .HasAdvancePaymentManualAffected &&
                       ((this.AdvancePaymentManualCount == 0 && this.report.GetActualStatus() == StatusCode.Editing) ||
                        this.AdvancePaymentManualCount > 0);
            }
        }

        public bool ShowAdvancePayment => !this.Loading && (this.ShowAdvancePaymentManual || this.ShowAdvancePaymentRequest);

        /// <summary>
        /// A null count is treated as 0, and only counts above 1 use the plural key.
        /// </summary>
        public string AdvancePaymentManualCountText => this.appManager
                                                   .Translate(this.AdvancePaymentManualCount.GetValueOrDefault(0)>1?"COUNT_ADVANCE_PAYMENTS":"COUNT_ADVANCE_PAYMENT")
                                                   .Replace("{{count}}", (this.AdvancePaymentManualCount.GetValueOrDefault(0)).ToString());

        /// <summary>
        /// A negative advance amount is displayed as zero.
        /// </summary>
        public string AdvancePaymentAmountText => this.context
                                                      .FormatAmount(this.connectedUser,
                                                                    Math.Max(this.ReportAdvanceAmount, decimal.Zero)
                                                                  , this.currency);

        public string AdvancePaymentManualAnyText => this.appManager
                                                   .Translate("REPORT_ADVANCE_PAYMENT_ANY");

        /// <summary>
        /// The result is a lower-cased "(add)" or "(edit)" suffix, chosen by whether any manual
        /// advance exists. Without a report the status comparison fails and the suffix is empty.
        /// </summary>
        public string AdvancePaymentManualAddOn => this.ShowAdvancePayment && this.report?.GetActualStatus() == StatusCode.Editing
            ? $@"({this.appManager
                       .Translate(this.HasNoAdvancePaymentManual?"ADD":"EDIT")
                       .ToLower()})"
            : string.Empty;

        /// <summary>
        /// A null count is not equal to 0, so an unknown count does not count as "no advance" and
        /// the add-on then uses the edit wording.
        /// </summary>
        public bool HasNoAdvancePaymentManual => this.AdvancePaymentManualCount == 0;

        /// <summary>
        /// This needs any advance mode on the account and a loaded type entry matching the report's
        /// type ID with the request flag set. With a null `_ReportTypes` or a null report the
        /// result is false.
        /// </summary>
        public bool ShowAdvancePaymentRequest {
            get {
                return (context as MobileContext).Me.Account.AdvancePaymentMode != null &&
                       this._ReportTypes?.Any(s => s.ID == this.report?.ExpenseReportTypeID && s.AdvancePaymentRequestActivated.GetValueOrDefault()) == true;
            }
        }

        public bool CanAccessToAdvancePaymentRequestView => this.ShowAdvancePaymentRequest &&
                                                            this.report?.GetActualStatus() == StatusCode.Editing;

        public string AdvancePaymentRequestAnyText => this.appManager
                                                          .Translate("REPORT_ADVANCE_PAYMENT_REQUEST_ANY");

        /// <summary>
        /// Only a positive requested amount is shown. A missing request, a null amount or an amount
        /// of zero or less all format as zero after the request label.
        /// </summary>
        public string AdvancePaymentRequestAmount {
            get {
                var amount = this.context.FormatAmount(
                    this.connectedUser,
                    this.report?.AdvancePaymentRequest?.Amount.GetValueOrDefault(decimal.Zero) > decimal.Zero
                        ? this.report.AdvancePaymentRequest.Amount
                        : decimal.Zero,
                    this.currency);
                return $"{obsario.Resources.obsarioApp.REPORT_ADVANCE_PAYMENT_REQUEST} {amount}";
            }
        }

        /// <summary>
        /// The add-on appears only while editing, and "add" is chosen when no positive request
        /// amount exists.
        /// </summary>
        public string AdvancePaymentRequestAmountAddOn => this.CanAccessToAdvancePaymentRequestView
            ? $@"({this.appManager
                       .Translate(this.HasNoAdvancePaymentRequest?"ADD":"EDIT")
                       .ToLower()})"
            : string.Empty;

        /// <summary>
        /// A missing request or a null amount becomes 0, which counts as having no request.
        /// </summary>
        public bool HasNoAdvancePaymentRequest => (this.report?.AdvancePaymentRequest?.Amount).GetValueOrDefault() <= decimal.Zero;

        /// <summary>
        /// This applies only in "Auto" advance mode, and only when the report carries a positive
        /// advance.
        /// </summary>
        public bool ShowAutoAdvancePaymentBalance => (this.context as MobileContext).Me.Account.AdvancePaymentMode ==
                                                     "Auto" && this.ReportAdvanceAmount > decimal.Zero;

        /// <summary>
        /// This relies on the order of the `StatusCode` values: any status before `Waiting_v1`
        /// shows the balance wording, and that status or any later one shows the consumed wording.
        /// </summary>
        public string AutoAdvancePaymentText => this.appManager
                                                    .Translate(this.StatusCode < StatusCode.Waiting_v1
                                                                   ? "REPORT_ADVANCE_PAYMENT_PUNCTUAL_BALANCE"
                                                                   : "REPORT_ADVANCE_PAYMENT_CONSUMED");

        public string AutoAdvanceReimbursableText => this.appManager
                                                         .Translate("REPORT_ADVANCE_PAYMENT_REIMBURSABLE");

        public string AutoAdvancePaymentAmountAfterDeductionText => this.context
                                                                        .FormatAmount(this.connectedUser,
                                                                                      this.AutoAdvancePaymentAmountAfterDeduction
                                                                                    , this.currency);

        /// <summary>
        /// The advance is shown negated as a deduction. Example: an advance of 50 displays as -50.
        /// </summary>
        public string AutoAdvancePaymentBalanceText => this.context
                                                           .FormatAmount(this.connectedUser,
                                                                         -1 * this.ReportAdvanceAmount
                                                                       , this.currency);

        /// <summary>
        /// A missing report or a null advance both give zero.
        /// </summary>
        public decimal ReportAdvanceAmount => this.report?.AdvanceAmount.GetValueOrDefault() ?? decimal.Zero;

        /// <summary>
        /// Non-reimbursable expenses contribute zero. Others contribute `AmountReimbursed`, with
        /// null treated as 0, converted by the user rate and fixed to 2 decimals per line, as in
        /// `ReportAmount`.
        /// </summary>
        public decimal ReportReimbursableAmount => this._expenses.Sum(ex =>
                                                                          ex.IsNonRemboursable
                                                                              ? decimal.Zero
                                                                              : DecimalHelper
                                                                                  .Fix(ex.ExpenseBase.AmountReimbursed
                                                                                           .GetValueOrDefault() *
                                                                                       ex.ExpenseBase.UserConvertionRate
                                                                                     , 2));

        /// <summary>
        /// The result is clamped at zero. Example: reimbursable 200 with advance 150 gives 50,
        /// while reimbursable 120 with advance 150 gives 0 rather than -30.
        /// </summary>
        public decimal AutoAdvancePaymentAmountAfterDeduction => Math.Max(decimal.Zero
                                                                        , this.ReportReimbursableAmount -
                                                                          this.ReportAdvanceAmount);

        public bool Editable => !this.Loading && this.isEditable;

        /// <summary>
        /// A report with a sync error is never editable. A null `IsSyncError` counts as no error.
        /// Otherwise editing is allowed with no status, with `Editing` status, or for "Free" and
        /// "Pro" account types whatever the status.
        /// </summary>
        private bool isEditable => this.report?.IsSyncError != true && (this._selectedStatus == null
                                                                        || this._selectedStatus.Code == StatusCode.Editing
                                                                        || (this.context as MobileContext).Me.AccountType == "Free"
                                                                        || (this.context as MobileContext).Me.AccountType == "Pro");

        /// <summary>
        /// When the report is not editable, the warning shows whenever loading is done. When it is
        /// editable, the warning shows only if the type forbids creating expenses, with a null flag
        /// counting as forbidden. `SelectedReportType` must be set in that case.
        /// </summary>
        public bool ShowWarningMessage => !this.Loading && (this.Editable ? !this.SelectedReportType.CanCreateExpense.GetValueOrDefault() : true);

        /// <summary>
        /// There are four keys: editing status picks the "creation not allowed" pair, and any other
        /// or null status picks the "submitted" pair. Each pair is then split by the mission-order
        /// type.
        /// </summary>
        public string DisabledMessage => this.appManager.Translate((this._selectedStatus != null) && (this._selectedStatus.Code == 
                                                                        StatusCode.Editing)
                                                                       ? ((this.SelectedReportType?.MasterType == "MissionOrders") ? "EXPENSE_CREATION_NOT_ALLOWED_MISSION_ORDER_V2" : "EXPENSE_CREATION_NOT_ALLOWED_V2")
                                                                       : ((this.SelectedReportType?.MasterType == "MissionOrders") ? "EXPENSE_DISABLED_SUBMITTED_ELEMENT" : "EXPENSE_DISABLED_SUBMITTED"));

        /// <summary>
        /// The title is editable only while the report is editable and the type's title rule is
        /// "YesBoth" or "YesOwner". Any other value, including null, locks it.
        /// </summary>
        public bool TitleEditable => this.Editable && (this.SelectedReportType.CanModifyReportTitle ==
                                                       "YesBoth" ||
                                                       this.SelectedReportType.CanModifyReportTitle == "YesOwner");
        private ExpenseModel _detail;

        private string initialReportName;
        private ExpenseReportModel report;
        private DateFormatModel dateFormat;
        private List<ExpenseCategoryModel> categs;
        private bool syncOccured;

        /// <summary>
        /// OCR is offered when new expenses are allowed and the OCR setting is on, or whenever the
        /// new menu is shown.
        /// </summary>
        public bool ShowOcr => !this.Loading && ((this.ShowNewExpense && AppSettings.OcrEnabled) || this.ShowNewMenu);

        /// <summary>
        /// The ternary applies to the whole `!Loading &amp;&amp; Editable` test, so loading or a
        /// non-editable report gives false without reading the type.
        /// </summary>
        public bool ShowNewExpense => !this.Loading && this.Editable
            ? this.SelectedReportType.CanCreateExpense.GetValueOrDefault()
            : false;

        private bool _Loading;

        public bool Loading {
            get => this._Loading;

            set {
                if (this._Loading == value)
                    return;
                this._Loading = value;
                RaisePropertyChanged(() => Loading);
            }
        }

        private ExpenseCategoryModel kmCat;
        private ExpenseCategoryModel perDiemCat;
        private bool reportSwitchInitializedByReportEdit;

        public event EventHandler<TutoRequestEventArgs> TutoRequested;

        private bool _isRefreshing;

        /// <summary>
        /// Unlike `Loading`, this raises a notification even when the value is unchanged.
        /// </summary>
        public virtual bool IsRefreshing {
            get { return this._isRefreshing; }
            set {
                this._isRefreshing = value;
                this.RaisePropertyChanged(() => this.IsRefreshing);
            }
        }

        private ObservableCollection<ExpensePendingItem> _expensePendings;

        public ObservableCollection<ExpensePendingItem> ExpensePendings {
            get => this._expensePendings;
            set {
                this._expensePendings = value;
                this.RaisePropertyChanged(() => this.ExpensePendings);
            }
        }

        private int _expensePendingCount;

        /// <summary>
        /// The badge text and its visibility are derived from this count, so both are re-raised
        /// with it.
        /// </summary>
        public int ExpensePendingCount {
            get => this._expensePendingCount;
            set {

                this._expensePendingCount = value;
                this.RaisePropertyChanged(() => this.ExpensePendingCount);
                this.RaisePropertyChanged(() => this.ExpensePendingCountText);
                this.RaisePropertyChanged(() => this.ShowExpensePending);
            }
        }

        /// <summary>
        /// The badge is capped: 9 shows "9", while 10 or more shows "9+".
        /// </summary>
        public string ExpensePendingCountText => this._expensePendingCount >= 10 ? "9+" : this._expensePendingCount.ToString();

        public bool ShowExpensePending => this.ExpensePendingCount > 0;

        private bool _ShowNewMenu;

        /// <summary>
        /// The empty-view state is recomputed from the new value before notifying, and `ShowOcr` is
        /// re-raised because it depends on this flag.
        /// </summary>
        public virtual bool ShowNewMenu {
            get => this._ShowNewMenu;
            set {
                this._ShowNewMenu = value;
                this.updateShowEmptyView();
                RaisePropertyChanged(() => ShowNewMenu);
                RaisePropertyChanged(() => ShowOcr);
            }
        }

        private int tickCountPicture;

        public bool ShowDetail => this._detail != null;

        /// <summary>
        /// The category ID must have a value, because `.Value` is read directly. The message joins
        /// the translated category with the type's element name, falling back to "EXPENSE_REPORT",
        /// as in "Taxi - Expense report".
        /// </summary>
        public string DetailMessage {
            get {
                if (this.Detail == null)
                    return string.Empty;

                string category = this.appManager.Translate(this.categoryManager
                                                                 .GetCategory(this.Detail.ExpenseCategoryID.Value)
                                                                 .TradCode);
                string report = this.appManager.Translate(this.SelectedReportType?.ElementName ?? "EXPENSE_REPORT");

                return $@"{category} - {report}";
            }
        }

        private readonly List<string> colors;
        private int currentPerDiemColor;

        private readonly Dictionary<int, string> perDiemColors;
    }
}
