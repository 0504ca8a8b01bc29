/*
 * Holds the bindable properties and backing state for a screen that edits one expense held in the
 * `expense` field. Most setters write the value straight into `expense`, raise their own change
 * notification, and then call handlers such as onAmountChanged, onPaymentMethodChanged,
 * onDeviseChangedAsync, updateLimits or onIsAbroadExpenseChange to recompute the dependent values.
 * Many getters are derived from other state (`categ`, `reportType`, the receipt list, the axe
 * drawer lists) and are recomputed on every read. Write-through setters dereference `expense` with
 * no null check, so they may only run after `expense` has been assigned; the getters tolerate a
 * null `expense`.
 */
using System;
using System.Linq;
using MvvmCross.ViewModels;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using obsario.Model;
using obsario.Resources;
using obsario.Mobile.Core.Helpers;
using obsario.Provider;
using obsario.Mobile.Provider;
using obsario.common.Helpers;
using obsario.Model.Enum;
using obsario.SharedConfiguration;
using obsario.Manager;
using TinyMessenger;
using Acr.UserDialogs;
using ZendaNoFramework;
using System.ComponentModel;
using System.Threading.Tasks;
using obsario.Model.Manager;
using obsario.Model.Models.CategoryPaymentMethodSettings;
using static obsario.Mobile.Core.Helpers.CoreHelper;
using obsario.Services;
using telveTor.MvvmCross.Validator;

namespace obsario.Mobile.Core.ViewModels.Expense
{    
 	public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel
    {
        public Func<PictureMode, System.Threading.Tasks.Task<bool>> GetPermissionFunc { get; set; }
        public List<ExpenseDeviseModel> Devises
        {
            get
            {
                return _Devises;
            }
            set
            {
                _Devises = value;
                RaisePropertyChanged(() => Devises);
            }
        }

        /// <summary>
        /// The currency bound to the picker; an entry whose ID is 0 is treated as a request to pick
        /// a currency from a separate chooser rather than as a real selection.
        /// </summary>
        public ExpenseDeviseModel SelectedDevise
        {
            get
            {
                return _SelectedDevise;
            }
            set
            {
                _SelectedDevise = value;
                // For the ID 0 entry, the selection snaps back to the currency matching
                // expense.DeviseID and the chooser opens, with onDeviseChoosed receiving the
                // result. For example, with expense.DeviseID = 3, picking the ID 0 entry leaves
                // currency 3 selected. If no list entry matches, the selection becomes null.
                if (_SelectedDevise != null && _SelectedDevise.ID == 0)
                {
                    _SelectedDevise = _Devises.FirstOrDefault(d => d.ID == expense.DeviseID);
                    this.ShowViewModelForResult<CurrencyChooserViewModel, CurrencyChooserViewModel.NavigationResult>(onDeviseChoosed);
                }
                else if (expense != null
                    && _SelectedDevise != null)
                {
                    expense.DeviseID = _SelectedDevise.ID;

                    onDeviseChangedAsync();
                }

                RaisePropertyChanged(() => SelectedDevise);
            }
        }

        public List<PaymentMethodModel> PaymentMethods
        {
            get
            {
                return _PaymentMethods;
            }
            set
            {
                _PaymentMethods = value;
                RaisePropertyChanged(() => PaymentMethods);
            }
        }

        /// <summary>
        /// SetProperty only raises the notification when the new value differs from the stored one,
        /// unlike most setters here, which always raise.
        /// </summary>
        public bool CanEditPaymentMethod
        {
            get 
            {
                return _CanEditPaymentMethod;
            }
            set
            {
                SetProperty(ref _CanEditPaymentMethod, value);
            }
        }

        public IValidationErrors PaymentMethodErrors
        {
            get;
            set;
        }

        public string PaymentMethodAlert
        {
            get
            {
                return _PaymentMethodAlert;
            }
            set
            {
                _PaymentMethodAlert = value;
                RaisePropertyChanged(() => PaymentMethodAlert);
            }
        }

        public bool ShowAdditionalReceipt
        {
            get
            {
                return _ShowAdditionalReceipt;
            }
            set
            {
                _ShowAdditionalReceipt = value;
                RaisePropertyChanged(() => ShowAdditionalReceipt);
            }
        }

        public bool ShowReceiptCount
        {
            get
            {
                return _ShowReceiptCount;
            }
            set
            {
                _ShowReceiptCount = value;
                RaisePropertyChanged(() => ShowReceiptCount);
            }
        }

        public PaymentMethodModel OldPaymentMethod
        {
            get;
            set;
        }

        /// <summary>
        /// Setting this property, even to the same value, reruns onPaymentMethodChanged and raises
        /// notifications for both the selection and ShowCardTransactionLinked.
        /// </summary>
        public PaymentMethodModel SelectedPaymentMethod
        {
            get
            {
                return _SelectedPaymentMethod;
            }
            set
            {
                // The previous selection is captured before it is overwritten, so the change
                // handler can compare the old and new payment methods.
                OldPaymentMethod = _SelectedPaymentMethod;
                _SelectedPaymentMethod = value;
                onPaymentMethodChanged(true, true);
                RaisePropertyChanged(() => SelectedPaymentMethod);
                RaisePropertyChanged(() => ShowCardTransactionLinked);
            }
        }
        public IValidationErrors AmountTTCErrors
        {
            get;
            set;
        }

        /// <summary>
        /// Caches the text typed by the user, so partial input is shown back unchanged rather than
        /// reformatted from the decimal. Null means it has not yet been filled from the expense.
        /// </summary>
        private string amountTTC = null;

        public string AmountTTC
        {
            get
            {
                // The cache is filled lazily from expense.AmountTTC on first read. If `expense` is
                // still null, the cache stays null and the next read tries again. Once set, later
                // changes to expense.AmountTTC are not reflected here unless the field is reset to
                // null.
                if (amountTTC == null)
                    amountTTC = expense?.AmountTTC.ToString();
                return amountTTC;
            }
            set
            {
                amountTTC = value;
                // The raw text is kept for display while the parsed decimal goes to the expense.
                // The amount handler and payment method settings then run on the new value, and
                // the text colour is reset from any highlight.
                expense.AmountTTC = value.ToDecimal();
                onAmountChanged(false);
                RaisePropertyChanged(() => AmountTTC);
                updatePaymentMethodSettings();
                AmountTextColor = blackColor;
            }
        }

        public string AmountTTCHint
        {
            get
            {
                // Report types whose MasterType is "MissionOrders" get the mission order label.
                // Every other report type, and a null `reportType`, get the tax-included amount
                // label.
                return reportType?.MasterType == "MissionOrders"
                    ? obsarioApp.MISSION_ORDER_AMOUNT : obsarioApp.EXPENSE_AMOUNT_TAX_INCLUDED;
            }
        }

        /// <summary>
        /// Computed from the reject comment on every read. The RejectComment setter raises only
        /// RejectComment, not this property.
        /// </summary>
        public bool ShowRejected
        {
            get
            {
                return !string.IsNullOrEmpty(_RejectComment);
            }
        }

        public string RejectComment
        {
            get
            {
                return _RejectComment;
            }
            set
            {
                _RejectComment = value;
                RaisePropertyChanged(() => RejectComment);
            }
        }

        public bool ShowAmount
        {
            get
            {
                // The nullable backing field makes the amount visible by default until something
                // explicitly sets it.
                return _ShowAmount.GetValueOrDefault(true);
            }
            set
            {
                _ShowAmount = value;
                RaisePropertyChanged(() => ShowAmount);
            }
        }

        public bool ShowDate
        {
            get
            {
                // Like ShowAmount, this defaults to true while the backing field has not been set.
                return _ShowDate.GetValueOrDefault(true);
            }
            set
            {
                _ShowDate = value;
                RaisePropertyChanged(() => ShowDate);
            }
        }

        public bool DateEnabled
        {
            get
            {
                // Derived on each read: the date can be edited only when the date is shown and
                // ShowPerDiem is false. It raises no notification of its own.
                return !ShowPerDiem && ShowDate;
            }
        }

        public bool AmountEnabled
        {
            get
            {
                return _AmountEnabled;
            }
            set
            {
                _AmountEnabled = value;
                RaisePropertyChanged(() => AmountEnabled);
            }
        }

        public bool CurrencyEnabled
        {
            get
            {
                // The currency cannot be changed while an exchange rate refresh is in progress.
                // RefreshingChangeRate raises this property when it changes; the AmountEnabled
                // setter does not.
                return AmountEnabled && !RefreshingChangeRate;
            }
        }

        public bool DistanceEnabled
        {
            get
            {
                return _DistanceEnabled;
            }
            set
            {
                _DistanceEnabled = value;
                RaisePropertyChanged(() => DistanceEnabled);
            }
        }


        public IValidationErrors DescriptionErrors
        {
            get;
            set;
        }

        public string Description
        {
            get
            {
                return expense?.Description;
            }
            set
            {
                // Writes straight to the expense, so `expense` must be non-null. Like the amount
                // and date setters, it resets the text colour to `blackColor`.
                expense.Description = value;
                RaisePropertyChanged(() => Description);
                DescriptionTextColor = blackColor;
            }
        }

        public bool ShowDescription
        {
            get
            {
                return _ShowDescription;
            }
            set
            {
                _ShowDescription = value;
                RaisePropertyChanged(() => ShowDescription);
            }
        }

        public string DescriptionHint
        {
            get
            {
                return _DescriptionHint;
            }
            set
            {
                _DescriptionHint = value;
                RaisePropertyChanged(() => DescriptionHint);
            }
        }


        public AutoCompleteText<string> AutoCompleteDescription
        {
            get
            {
                return _AutoCompleteDescription;
            }
            set
            {
                _AutoCompleteDescription = value;
                RaisePropertyChanged(() => AutoCompleteDescription);
            }
        }

        public IValidationErrors CommentErrors
        {
            get;
            set;
        }

        public string Comment
        {
            get
            {
                return expense?.Comment;
            }
            set
            {
                expense.Comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }

        public bool? IsRebillable
        {
            get
            {
                return expense?.IsRebillable;
            }
            set
            {
                // Writes straight to the expense, so `expense` must be non-null.
                expense.IsRebillable = value;
                RaisePropertyChanged(() => IsRebillable);
            }
        }

        public bool? IsReimbursable
        {
            get
            {
                return expense?.IsReimbursable;
            }
            set
            {
                expense.IsReimbursable = value;
                //If we uncheck IsReimbursable, then we need to verify if the amount does not exceed the limits.
                updateLimits();
                updateMaxOccurences();
                RaisePropertyChanged(() => IsReimbursable);
            }
        }

        public bool? IsAbroadExpense
        {
            get
            {
                return expense?.IsAbroadExpense;
            }
            set
            {
                // The abroad-expense handler runs before the notification, so anything it
                // recomputes is already updated when the view reacts to this change.
                expense.IsAbroadExpense = value;
                onIsAbroadExpenseChange();
                RaisePropertyChanged(() => IsAbroadExpense);
            }
        }


        public bool? IsExceedingOrToReimburse
        {
            get
            {
                return expense?.IsExceedingOrToReimburse;
            }
            set
            {
                expense.IsExceedingOrToReimburse = value;
                RaisePropertyChanged(() => IsExceedingOrToReimburse);
            }
        }

        /// <summary>
        /// Returns an empty string unless the current category has an axe status whose axe
        /// SpecificCode is "AbroadExpense" with a non-empty TradCode. In that case it returns
        /// appManager's translation of that code.
        /// </summary>
        public string AbroadExpenseLabel
        {
            get
            {
                string value = string.Empty;
                if (categ != null)
                {
                    var axeStatusModel =  categ.AxeStatus.FirstOrDefault(a => a.Axe.SpecificCode == "AbroadExpense");
                    string key = axeStatusModel?.Axe.TradCode;

                    if (!string.IsNullOrEmpty(key))
                    {
                        value = appManager.Translate(key);
                    }
                }

                return value;
            }
        }

        public string Reference
        {
            get
            {
                return expense?.Reference;
            }
        }

        public string CommentPlaceholder
        {
            get
            {
                // Without braces, the inner `if` is the whole body of the outer one. Only a
                // non-null category whose Type is not "PerDiem" tries its own hint.
                if (categ != null)
                if (categ.Type != "PerDiem")
                {
                    var localized = appManager.Translate(categ.TradCodeHint);
                    // A translation that is empty or equal to its own key is treated as absent, so
                    // the generic EXPENSE_COMMENT text is used instead.
                    if (!string.IsNullOrEmpty(localized) && localized != categ.TradCodeHint)
                        return localized;
                }
                return appManager.Translate("EXPENSE_COMMENT");
            }
        }

        public bool ShowComment
        {
            get
            {
                return _ShowComment;
            }
            set
            {
                _ShowComment = value;
                RaisePropertyChanged(() => ShowComment);
            }
        }

        

        public bool ShowMainInfo
        {
            get
            {
                return _ShowMainInfo;
            }
            set
            {
                _ShowMainInfo = value;
                RaisePropertyChanged(() => ShowMainInfo);
            }
        }

        public string ExpenseDateHint
        {
            get
            {
                return reportType?.MasterType == "MissionOrders"
                    ? obsarioApp.MISSION_ORDER_DATE : obsarioApp.DATE;
            }
        }

        public DateTime? ExpenseDate
        {
            get
            {
                // With no expense, the getter returns a default DateTime value, not null.
                if (expense == null)
                    return new DateTime();
                return expense.ExpenseDate;
            }
            set
            {
                // When checkDateIsValid rejects the value, the setter returns without changing the
                // expense or raising any notification.
                if (!checkDateIsValid(value))
                    return;
                expense.ExpenseDate = value;
                // The date handler runs before the notification and before the text colour is
                // reset.
                onDateChangedAsync();
                RaisePropertyChanged(() => ExpenseDate);
                
                DateTextColor = blackColor;
            }
        }

        public bool ShowPaymentMethod
        {
            get
            {
                return _ShowPaymentMethod;
            }
            set
            {
                _ShowPaymentMethod = value;
                RaisePropertyChanged(() => ShowPaymentMethod);
            }
        }

        public bool ShowTax
        {
            get
            {
                return _ShowTax;
            }
            set
            {
                _ShowTax = value;
                RaisePropertyChanged(() => ShowTax);
            }
        }

        public string TaxName
        {
            get
            {
                return _taxName;
            }
        }

        public IValidationErrors TaxDescriptionErrors
        {
            get;
            set;
        }

        public string TaxDescription
        {
            get
            {
                return _TaxDescription;
            }
            set
            {
                _TaxDescription = value;
                RaisePropertyChanged(() => TaxDescription);
            }
        }

        /// <summary>
        /// Get the hash to force refreshing the UI when a change happens
        /// </summary>
        public string TaxHash
        {
            get
            {
                if (expense == null || expense.ExpenseTaxes == null)
                    return string.Empty;
                // Each tax contributes its Rate text followed by its Amount text, and the entries
                // are joined with underscores. For example, a tax with Rate 20 and Amount 2 gives
                // "202"; adding a second with Rate 10 and Amount 1 gives "202_101". An expense
                // with no tax list gives an empty string.
                return string.Join("_", expense.ExpenseTaxes.Select(t => t.Rate.ToString() + t.Amount.ToString()).ToArray());
            }
        }

        public bool IsReimbursableEnabled
        {
            get
            {
                return _IsReimbursableEnabled;
            }
            set
            {
                _IsReimbursableEnabled = value;
                RaisePropertyChanged(() => IsReimbursableEnabled);
            }
        }

        public bool IsRebillableEnabled
        {
            get
            {
                return _IsRebillableEnabled;
            }
            set
            {
                _IsRebillableEnabled = value;
                RaisePropertyChanged(() => IsRebillableEnabled);
            }
        }

        public bool IsAbroadExpenseEnabled
        {
            get
            {
                return _IsAbroadExpenseEnabled;
            }
            set
            {
                _IsAbroadExpenseEnabled = value;
                RaisePropertyChanged(() => IsAbroadExpenseEnabled);
            }
        }

        public bool IsExceedingOrToReimburseEnabled
        {
            get
            {
                return _IsExceedingOrToReimburseEnabled;
            }
            set
            {
                _IsExceedingOrToReimburseEnabled = value;
                RaisePropertyChanged(() => IsExceedingOrToReimburseEnabled);
            }
        }

        public ObservableCollection<AxeDrawer> AxeComplementaires
        {
            get
            {
                return _AxeComplementairesOc;
            }
        }

        /// <summary>
        /// Rebuilds the bound collection from the full drawer list on the main thread, under
        /// `axeCompLocker`. The collection is cleared and refilled rather than replaced, so views
        /// bound to the same instance see the change.
        /// </summary>
        private void refreshAxeComplementaires()
        {
            InvokeOnMainThread(() =>
            {
                lock (axeCompLocker)
                {
                    _AxeComplementairesOc.Clear();
                    if (_AxeComplementaires != null)
                    {
                        // Only drawers whose status is not "Hidden" are shown. The list is copied
                        // with ToList before iterating, and each added drawer raises all of its
                        // properties so its row re-reads its values.
                        foreach (AxeDrawer ad in _AxeComplementaires.Where(ad => ad.AxeStatus.Status != "Hidden").ToList())
                        {
                            _AxeComplementairesOc.Add(ad);
                            ad.RaiseAllPropertiesChanged();
                        }
                    }
                }
            }, true);
        }

        public bool ShowAxeComplementaires
        {
            get
            {
                // The section is hidden only when no visible complementary axes exist and the
                // reimbursable, rebillable and abroad flags are all false. For example, no axes
                // and all three flags false gives the value of ShowComment, while a single visible
                // axe gives true regardless of the flags.
                if ((_AxeComplementaires == null ||
                    !_AxeComplementaires.Any(s => s.AxeStatus.Status != "Hidden"))
                    && ShowReimbursable == false
                    && ShowRebillable == false
                    && ShowAbroadExpense == false)
                {
                    return ShowComment;
                }
                return true;
            }
        }

        
        //this contains a mapping between the axes and their parent in case they have see different value in ImpactRebillables
        public List<Tuple<AxeDrawer, AxeValeurModel>> AxeImpactRebillable
        {
            get;
            set;
        }

        /// <summary>
        /// Pairs an integer with an axe value, for axe values that make the comment mandatory.
        /// </summary>
        public ObservableCollection<Tuple<int, AxeValeurModel>> AxeMakeCommentMandatory
        {
            get;
            set;
        }

        /// <summary>
        /// Never null, because its backing collection is created when the field is initialised.
        /// </summary>
        public ObservableCollection<ErrorMessage> CategValidationMessages
        {
            get
            {
                return categValidationMessages;
            }
        }
        
        public string ReimbursableMessage
        {
            get
            {
                return _ReimbursableMessage;
            }
            set
            {
                _ReimbursableMessage = value;
                RaisePropertyChanged(() => ReimbursableMessage);
            }
        }

        public string AmountConverted
        {
            get
            {
                return _AmountConverted;
            }
            set
            {
                _AmountConverted = value;
                RaisePropertyChanged(() => AmountConverted);
            }
        }

        public bool RefreshingChangeRate
        {
            get
            {
                return _RefreshingChangeRate;
            }
            set
            {
                _RefreshingChangeRate = value;
                RaisePropertyChanged(() => RefreshingChangeRate);
                RaisePropertyChanged(() => CurrencyEnabled);
            }
        }

        public bool ShowEditExchangeRate
        {
            get
            {
                return _ShowEditExchangeRate;
            }
            set
            {
                _ShowEditExchangeRate = value;
                RaisePropertyChanged(() => ShowEditExchangeRate);
            }
        }

        public bool ShowLinkTransaction
        {
            get
            {
                return _ShowLinkTransaction;
            }
            set
            {
                // Raises a notification only when the value actually changes.
                if (_ShowLinkTransaction != value)
                {
                    _ShowLinkTransaction = value;
                    RaisePropertyChanged(() => ShowLinkTransaction);
                }
            }
        }

        public bool ShowCamera
        {
            get
            {
                // The camera is offered only when its own flag is set, the receipt drawer is
                // shown, and no receipt is loading. ReceiptCount sets the flag to true whenever
                // the expense has no receipts.
                return _ShowCamera && ShowReceiptDrawer && !_ReceiptLoading;
            }
            set
            {
                _ShowCamera = value;
                RaisePropertyChanged(() => ShowCamera);
            }
        }

        public int ReceiptCount
        {
            get
            {
                // Reading this property has side effects: each read resets ShowCamera,
                // ShowAdditionalReceipt and ShowReceiptCount, and each raises a notification. A
                // null expense or receipt list counts as 0.
                int count = expense?.Receipts?.Count ?? 0;

                ShowCamera = count == 0;
                // For example, with a mandatory receipt, exactly one receipt and
                // `_AdditionalReceipt` set, the camera is hidden, the additional receipt slot is
                // shown, and the count is hidden. ShowReceiptCount depends on the
                // ShowAdditionalReceipt value set just before it.
                ShowAdditionalReceipt = receiptIsMandatory() && count == 1 && _AdditionalReceipt;
                ShowReceiptCount = count > 0 && !ShowAdditionalReceipt;
                return count;
            }
        }

        public IValidationErrors ReceiptHashErrors
        {
            get;
            set;
        }

        /// <summary>
        /// Changes whenever the number, IDs or sizes of the receipts change, giving a single value
        /// that validation and bindings can watch. Each ReceiptCount read here also re-runs its
        /// flag updates.
        /// </summary>
        public string ReceiptHash
        {
            get
            {
                if (ReceiptCount == 0)
                    return string.Empty;

                string hash = ReceiptCount.ToString();

                if (expense != null && expense.Receipts != null)
                {
                    foreach (ReceiptModel r in expense.Receipts)
                    {
                        // The hash is the count followed by "ID|Size" for each receipt, with no
                        // separator between receipts. For example, receipts (ID 5, Size 100) and
                        // (ID 7, Size 200) give "25|1007|200".
                        hash += r.ID.ToString() + "|" + r.Size;
                    }
                }
                return hash;
            }
        }

        public IValidationErrors SecondReceiptHashErrors
        {
            get;
            set;
        }

        public string SecondReceiptHash
        {
            get
            {
                // With no additional receipt slot, this simply mirrors ReceiptHash. Otherwise it
                // needs at least two receipts and hashes the count plus only the second one. For
                // example, receipts (5, 100) and (7, 200) give "27|200".
                if (!ShowAdditionalReceipt)
                    return ReceiptHash;

                if (ReceiptCount < 2)
                    return string.Empty;

                string hash = ReceiptCount.ToString();
                if (expense != null && expense.Receipts != null && expense.Receipts.Count >= 2)
                {
                    var r = expense.Receipts[1];
                    hash += r.ID.ToString() + "|" + r.Size;
                }
                return hash;
            }
        }

        public string ReceiptIconColor
        {
            get
            {
                // The icon turns to the primary colour only when receipt validation has reported
                // at least one error.
                if (ReceiptHashErrors == null || !ReceiptHashErrors.Any())
                    return CoreHelper.ColorBlack;

                return CoreHelper.ColorPrimary;
            }
        }

        public string ReceiptBackgroundColor
        {
            get
            {
                if (ReceiptHashErrors == null || !ReceiptHashErrors.Any())
                    return CoreHelper.ColorLightGray;

                // On error, the background is the primary colour string with "55" appended to it.
                return CoreHelper.ColorPrimary + "55";
            }
        }

        public string ReceiptIconText
        {
            get
            {
                // Shows a map icon instead of a camera when AxeMileage is set.
                if (AxeMileage == null)
                    return "fa-camera";
                else
                    return "md-map";
            }
        }

        public byte[] Receipt
        {
            get
            {
                return _Receipt;
            }
            set
            {
                // The colour properties are raised as well, because a new image can coincide with
                // re-validated receipt errors.
                _Receipt = value;
                RaisePropertyChanged(() => Receipt);
                RaisePropertyChanged(() => ReceiptIconColor);
                RaisePropertyChanged(() => ReceiptBackgroundColor);
            }
        }

        public bool ShowReceipt
        {
            get
            {
                // The image is shown only when the expense has receipts, image bytes are loaded,
                // no receipt error is set, and the drawer is visible.
                return ReceiptCount > 0 && Receipt != null && !ReceiptError && ShowReceiptDrawer;
            }
        }

        public bool ShowReceiptDrawer
        {
            get
            {
                return _ShowReceiptDrawer;
            }
            set
            {
                _ShowReceiptDrawer = value;
                RaisePropertyChanged(() => ShowReceiptDrawer);
            }
        }

        private List<ExpenseDeviseModel> _Devises;
        private ExpenseDeviseModel _SelectedDevise;
        private List<PaymentMethodModel> _PaymentMethods;
        private bool _CanEditPaymentMethod;
        private bool _AdditionalReceipt;
        private bool _ShowAdditionalReceipt;
        private bool _ShowReceiptCount;
        private PaymentMethodModel _SelectedPaymentMethod;
        private string _RejectComment;
        private bool? _ShowAmount;
        private bool? _ShowDate;
        private bool _AmountEnabled;
        private bool _DistanceEnabled;
        private bool _ShowDescription;
        private string _DescriptionHint;
        private AutoCompleteText<string> _AutoCompleteDescription;
        private bool _ShowComment;
        private bool _ShowPaymentMethod;
        private bool _ShowTax;
        private string _taxName;
        private bool _IsReimbursableEnabled;
        private bool _IsRebillableEnabled;
        private bool _IsAbroadExpenseEnabled;
        private bool _IsExceedingOrToReimburseEnabled;
        /// <summary>
        /// Observable copy of `_AxeComplementaires`, holding only the non-hidden drawers and
        /// rebuilt by refreshAxeComplementaires. The plain list holds every drawer.
        /// </summary>
        private ObservableCollection<AxeDrawer> _AxeComplementairesOc;
        private List<AxeDrawer> _AxeComplementaires;
        private bool _RefreshingChangeRate;
        private bool _ShowEditExchangeRate;
        private bool _ShowLinkTransaction;
        private bool _ShowCamera;
        private byte[] _Receipt;
        private bool _ShowReceiptDrawer;
        private bool _ReceiptLoading;
        private bool _ReceiptError;
        private bool _ShowRebillable;
        private bool _ShowReimbursable;
        private bool _ShowAbroadExpense;
        private bool _ShowExceedingOrToReimburse;
        private bool _ShowForfeitQty;

        private bool multipleParents = false;
        private bool renvedorMissionAxeValeurChanged;
        private int? renvedorMissionAxeValeurID;
        private ObservableCollection<AxeDrawer> _AxeSpecificsOc;
        private List<AxeDrawer> _AxeSpecifics;

        private ObservableCollection<OptionalVariable> perDiemOptionalVariables;
        private ObservableCollection<OptionalGroupedVariable> perDiemOptionalGroupedVariables;

        private List<AxeDrawer> _AxeMileage;

        private string _MileageDistance;

        private string _MileageIndemnite;

        List<FavTripItem> _FavTrips;


        MissionOrderLinkDrawer _missionOrderLink;
        CardTransactionLinkDrawer _cardTransactionlinkDrawer;

        /// <summary>
        /// Colour value that the amount, description and date setters restore after an edit,
        /// replacing any highlight colour.
        /// </summary>
        private string blackColor;
        private bool _AutoCommentByFieldsEnabled;
        private CardTransactionPaymentDetail cardTransactionPaymentDetail;

        private UserModel affectedUser;
        private ExpenseCategoryModel categ = null;
        /// <summary>
        /// The expense being edited. Nearly every property reads it, and most setters write through
        /// to it.
        /// </summary>
        private ExpenseModel expense;
        private List<ExpenseMetadataModel> metadatas;
        private DeviseModel userDevise = null;
        private DeviseModel companyDevise = null;
        private CompanyModel company;
        private List<AxeModel> axes;
        private AxeModel paymentMethodAxe;
        private AxeModel taxeAxe;
        private TaxModel currentTaxe;
        private bool showAmountReimbursed;
        private int? switchReportId;
        private List<ExpenseCategoryAccountingAccountModel> categoryAccountingAccounts = null;
        private List<CategoryPaymentMethodSettingModel> categoryPaymentMethodSettings = null;
        private IDisposable ocrIndicator;
        private System.Threading.CancellationTokenSource ocrCancellaction;
        private bool forceNonReimbursable;
        private bool saveNeeded;
        private bool useOcr;
        private string missionOrderSingularName;
        private int? axeFromId;
        private int? axeToId;
        private int? axeTimeTypeId;
        private List<int> userMemberships;
        private ExpenseReportTypeModel reportType = null;
        private List<ExpenseTaxeModel> oldExpenseTaxes;
        private AxeDrawer axeValeurForfeitSelected;
        private ExpenseForfeit axeForfeit;
        private CategoryInfoModel categInfo;
        /// <summary>
        /// Created eagerly so CategValidationMessages can be bound before any validation has run.
        /// </summary>
        private ObservableCollection<ErrorMessage> categValidationMessages = new ObservableCollection<ErrorMessage>();
        private int? oldVehicleID;
        private decimal? forfeitAmount;
        private bool updateChangeRateFailed;
        private FuelInfo fuelVehicle;
        private bool reportChanged = false;
        private VehiculeModel mileageVehicle;
        private List<VehiculeBaremKmValuesModel> barems;
        private decimal? kmDone;
        private int? perDiemStepCount;
        /// <summary>
        /// Fields tagged [InjectField] hold the services the properties call, such as appManager,
        /// which translates labels in AbroadExpenseLabel and CommentPlaceholder.
        /// </summary>
        [InjectField]
        private ConnectedUser connectedUser;

        [InjectField]
        private IAppManager appManager;

        [InjectField]
        private ICategoryManager categManager;

        [InjectField]
        private IExpenseManager expenseManager;

        [InjectField]
        private IReportManager reportManager;

        [InjectField]
        private IAxeManager axeManager;

        [InjectField]
        private ITaxManager taxManager;

        [InjectField]
        private IVehicleManager vehicleManager;

        [InjectField]
        private In2fContext context;

        [InjectField]
        private IDailyAllowanceManager dailyAllowanceManager;

        [InjectField]
        private MobileManager mobileManager;

        [InjectField]
        private IExpenseLimitManager expenseLimitManager;

        [InjectField]
        private IFileSystemService fileSystem;

        [InjectField]
        private IBudgetManager budgetManager;

        [InjectField]
        ICardTransactionManager cardTransactionManager;

        [InjectField]
        IIssuedCardManager issuedCardManager;

        [InjectField]
        private readonly ICategoryAccountingAccountsManager categoryAccountingAccountsManager;
        [InjectField]
        private readonly ICategoryPaymentMethodSettingsManager categoryPaymentMethodSettingsManager;
    }
}
