/*
 * Resets every piece of per-expense editing state in Prepare and exposes the commands the expense
 * edit screen binds to. Prepare has to run before any command is used, since it nulls the expense,
 * axes, taxes and mileage data and rebuilds empty collections so nothing from a previously edited
 * expense carries over. Several commands push the current expense into TempCache under a fresh
 * Guid key and navigate to a child view model that receives only that key. Their result callbacks
 * update the expense, and some of them recompute amounts on the main thread. The remaining
 * commands forward to private handlers defined elsewhere in the class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Input;
using Humanizer;
using MvvmCross.Commands;
using obsario.Common.Enum.Expenses;
using obsario.Common.Format.Expense;
using obsario.Common.Format.ExpenseMetadata;
using obsario.Common.Service;
using obsario.Common.Tools;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.Validator.RuleDrawers;
using obsario.Mobile.Provider.Helpers;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Models;
using obsario.Model.Types.StringCategories;
using obsario.Resources;
using telveTor.MvvmCross.Validator;

namespace obsario.Mobile.Core.ViewModels.Expense
{
	public sealed partial class ExpenseEditViewModel : BaseViewModel<ExpenseEditViewModel.NavigationParameter, ExpenseEditViewModel.NavigationResult>, IAnalyticsViewModel
    {
		/// <summary>
		/// Backing fields for bound text; they start empty and Prepare sets them back to empty or
		/// null.
		/// </summary>
		private string _PaymentMethodAlert = String.Empty;
		private bool _ShowMainInfo = true;
		private string _TaxDescription = string.Empty;
		private string _ReimbursableMessage = string.Empty;
		private string _AmountConverted = String.Empty;
        private bool loading = true;
		private string _AxeSpecificsTitle = string.Empty;
		private string _AxeSpecificContextualInfo = string.Empty;
		private string _MileageContextualInfo = string.Empty;
		private string _MileageDistanceAddon = string.Empty;
		private string _MileageIndemniteAddon = string.Empty;
		private string _MileageGmapDifferenceMessage = string.Empty;
		private bool _MileageIndemniteEnabled = true;
		private string _MileageBaremName = string.Empty;
		private string _MileageDistanceInfo = string.Empty;
		/// <summary>
		/// The text colours start at CoreHelper.ColorBlack, and Prepare replaces them with the
		/// platform text colour.
		/// </summary>
		private string _AmountTextColor = CoreHelper.ColorBlack;
		private string _DateTextColor = CoreHelper.ColorBlack;
		private string _TaxeTextColor = CoreHelper.ColorBlack;
		private string _DescriptionTextColor = CoreHelper.ColorBlack;
		private bool taxCalculable = true;

		/// <summary>
		/// Prepare does not clear this dictionary, so its entries stay across Prepare calls on the
		/// same instance.
		/// </summary>
		private Dictionary<int, DateTimeRange> missionOrderPeriodCache = new Dictionary<int, DateTimeRange>();
		private readonly List<ExpenseForfeit> axeForfeits = new List<ExpenseForfeit>();
		/// <summary>
		/// allLimits is readonly and is never reassigned, whereas limits can be swapped for a
		/// different list.
		/// </summary>
		private readonly List<ExpenseLimit> allLimits = new List<ExpenseLimit>();
		private List<ExpenseLimit> limits = new List<ExpenseLimit>();

		public ExpenseEditViewModel()
		{
			// The view model subscribes to its own PropertyChanged so that each change of
			// ReceiptHashErrors also raises change notifications for the receipt icon and
			// background colours.
			this.PropertyChanged += delegate (object s, PropertyChangedEventArgs e)
			{
				if (e.PropertyName == nameof(ReceiptHashErrors))
				{
					RaisePropertyChanged(() => ReceiptIconColor);
					RaisePropertyChanged(() => ReceiptBackgroundColor);
				}
			};
		}

		public override void Prepare()
        {
            // Loading is set and validation is cleared and then disabled before any field is
            // reset, so the assignments below run with validation off.
            Loading = true;
            this.ClearAllValidation();
            this.DisableValidation();
            // The resolved platform text colour is stored in blackColor, which becomes the
            // starting value of the four text colour fields further down.
            this.blackColor = DC.Resolve<IPlatformInfoService>().TextColor;

			this.Title = appManager.Translate("EXPENSE");

            // The mission order label comes from the translation code held on the connected
            // account.
            this.missionOrderSingularName = this.appManager.Translate(CoreHelper.Context.Me.Account.MissionOrderSingularNameTradCode);
            this.amountTTC = null;
            this.currentTaxe = null;
            this.taxeAxe = null;
            this.paymentMethodAxe = null;
            this.company = null;
            this.categoryAccountingAccounts = new List<ExpenseCategoryAccountingAccountModel>();
            this.categoryPaymentMethodSettings = new List<obsario.Model.Models.CategoryPaymentMethodSettings.CategoryPaymentMethodSettingModel>();
            this.companyDevise = null;
            this.expense = null;
            this.metadatas = new List<ExpenseMetadataModel>();
            this.categ = null;
            // The expense starts out assigned to the connected user.
            this.affectedUser = connectedUser;
            // Backing fields are written directly here, which skips any logic in the matching
            // property setters.
            this._AxeComplementairesOc = new ObservableCollection<AxeDrawer>();
            this._AxeSpecificsOc = new ObservableCollection<AxeDrawer>();
            this._AxeComplementaires = null;
            this._AxeSpecifics = null;
            this._ReimbursableMessage = String.Empty;
            this._PaymentMethodAlert = String.Empty;
            this._ShowAdditionalReceipt = false;
            this._ShowReceiptCount = false;
            this._AdditionalReceipt = false;
            this.showAmountReimbursed = false;
            this.switchReportId = null;
            this.RefreshingChangeRate = false;
            // Receipt state goes through the properties, so the receipt is cleared and marked as
            // loading with no error.
            this.Receipt = null;
            this.ReceiptLoading = true;
            this.ReceiptError = false;
            this.fuelVehicle = null;
            this._AxeSpecificContextualInfo = string.Empty;
            this._AxeMileage = null;
            this._MileageDistance = null;
            this._MileageIndemnite = null;
            this._AmountEnabled = true;
            this._MileageIndemniteEnabled = true;
            this.barems = null;
            this.kmDone = null;
            this.mileageVehicle = null;
            this._MileageBaremName = null;
            this._IsReimbursableEnabled = true;
            this._MileageDistanceInfo = null;
            this.taxCalculable = true;
            this.categValidationMessages = new ObservableCollection<ErrorMessage>();
            this._DescriptionHint = this.appManager.Translate("EXPENSE_DESCRIPTION");
            this._AmountConverted = String.Empty;
            this._ShowComment = false;
            this._Devises = null;
            this._SelectedDevise = null;
            this._SelectedPaymentMethod = null;
            this._AmountTextColor = this.blackColor;
            this._DateTextColor = this.blackColor;
            this._TaxeTextColor = this.blackColor;
            this._DescriptionTextColor = this.blackColor;
			this._ShowReceiptDrawer = true;
            this._ShowDescription = true;
            this._ShowReimbursable = true;
            this._ShowRebillable = true;
            this._ShowAbroadExpense = false;
            this._ShowExceedingOrToReimburse = false;
            this._DistanceEnabled = true;
            this._AutoCommentByFieldsEnabled = false;
            this.forceNonReimbursable = false;
            this.perDiemOptionalVariables = null;
            this.axeValeurForfeitSelected = null;
            this.perDiemStepCount = null;
            this.userMemberships = new List<int>();
            this.MissionOrderLink = null;
            this.useOcr = false;
            this.saveNeeded = false;
            // A new token source is created on each Prepare, which lets OCR work started for this
            // expense be cancelled on its own.
            this.ocrCancellaction = new CancellationTokenSource();

			// Each query typed into the description field is passed to onDescriptionQueryChange.
			AutoCompleteDescription = new AutoCompleteText<string>(s => onDescriptionQueryChange(s));
		}

		public ICommand ShowReceipts
		{
			get
			{
				return new MvxCommand(() =>
				{
					// The expense is passed to the child screen through TempCache under a unique
					// key rather than as a navigation argument.
					var cacheKey = Guid.NewGuid().ToString();
					TempCache.Push(cacheKey, expense);
					ReceiptListViewModel.NavigationParameter receiptListParam = new ReceiptListViewModel.NavigationParameter()
					{
						CacheKey = cacheKey,
						AdditionalReceipt = this.ShowAdditionalReceipt
					};

					// When a mileage axe is set, the mileage actions are shown instead of the
					// receipt list.
					if (AxeMileage != null)
					{
						this.showMileageActions();
					}
					else
					{
						// The receipt list result is handed to onReceiptEdited.
						ShowViewModelForResult<ReceiptListViewModel, ReceiptListViewModel.NavigationParameter, ReceiptListViewModel.NavigationResult>(receiptListParam, r =>
						{
							onReceiptEdited(r);
						});
					}
				});
			}
		}

		public ICommand ShowReceiptSize
		{
			get
			{
				return new MvxCommand(() =>
				{
					onShowReceiptSize();
				});
			}
		}

		public ICommand EditTaxe
		{
			get
			{
				return new MvxCommand(() =>
				{
					// Taxes cannot be edited on an abroad expense, so a danger toast is shown and
					// the command returns before caching or navigating.
					if (IsAbroadExpense == true)
					{
						Acr.UserDialogs.UserDialogs.Instance.Toast(new Acr.UserDialogs.ToastConfig(MobileStrings.TAX_DISABLED_ABROAD_EXPENSE)
						{
							BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
							Duration = Acr.UserDialogs.ToastConfig.DefaultDuration
						});
						return;
					}
					var cacheKey = Guid.NewGuid().ToString();
					TempCache.Push(cacheKey, expense);
					TaxeEditViewModel.NavigationParameter taxeParam = new TaxeEditViewModel.NavigationParameter()
					{
						CacheKey = cacheKey
					};
					this.ShowViewModelForResult<TaxeEditViewModel, TaxeEditViewModel.NavigationParameter, TaxeEditViewModel.NavigationResult>(taxeParam, this.onTaxeEdited);
					// The tax text colour goes back to the normal colour as soon as the tax screen
					// is opened.
					TaxeTextColor = blackColor;
				});
			}
		}
		
		public ICommand ChoosePaymentMethod
		{
			get
			{
				return new MvxCommand(() =>
				{
                    // The empty item is offered only when a payment method with a positive ID is
                    // already selected, so that choice can be cleared; paymentMethodAxe is read
                    // without a null check and must be set before this command runs.
                    Referentiels.BaseAxeValeurListViewModel.NavigationParameter param = new Referentiels.BaseAxeValeurListViewModel.NavigationParameter()
                    {
                        SelectionMode = true,
						ShowEmptyItem = SelectedPaymentMethod?.ID > 0,
						AxeID = this.paymentMethodAxe.ID
					};
					// The selection result is handled by onPaymentMethodSelected.
					this.ShowViewModelForResult<Referentiels.PaymentMethodSelectListViewModel, Referentiels.BaseAxeValeurListViewModel.NavigationParameter, Referentiels.BaseAxeValeurListViewModel.NavigationResult>(param, this.onPaymentMethodSelected);
				});
			}
		}
		
		public ICommand EditPerDiem
		{
			get
			{
				return new MvxCommand(() => onEditPerDiem());
			}
		}
		
		public ICommand Delete
		{
			get
			{
				return new MvxCommand(() => onDelete());
			}
		}
		
		public ICommand UpdateExchangeRate
		{
			get
			{
				// The command is async and returns at once while a rate refresh is still in
				// progress.
				return new MvxCommand(async () =>
				{
					if(RefreshingChangeRate) { return; }
                    await updateChangeRateAsync();

                    // After the new rate arrives, max occurrences and amounts are recomputed on
                    // the main thread without treating it as a full edit.
                    this.InvokeOnMainThread(() =>
                    {
                        this.updateMaxOccurences();
                        this.onAmountChanged(fulledited: false);
                    });
				});
			}
		}

		public ICommand EditExchangeRate
		{
			get
			{
				return new MvxCommand(() =>
				{
					// The same in-progress guard as UpdateExchangeRate stops manual rate editing
					// during a refresh.
					if(RefreshingChangeRate) { return; }
					var cacheKey = Guid.NewGuid().ToString();
					TempCache.Push(cacheKey, expense);
					ExchangeRateEditViewModel.NavigationParameter csvParam = new ExchangeRateEditViewModel.NavigationParameter()
					{
						ExpenseCacheKey = cacheKey
					};
					this.ShowViewModelForResult<ExchangeRateEditViewModel, ExchangeRateEditViewModel.NavigationParameter, ExchangeRateEditViewModel.NavigationResult>(csvParam, r =>
					{
						// If both returned rates equal the current ones, nothing changes and no
						// save is flagged.
						if (expense.UserDeviseConvRate == r.UserConvRate && expense.ImputCompanyDeviseConvRate == r.CompanyConvRate) { return; }
						
						// The ??= operator keeps only the first pre-edit rate; for example, with a
						// computed rate of 1.10, entering 1.12 stores 1.10 here, and a later edit
						// to 1.15 still leaves 1.10.
						expense.UserConvRateCalculated ??= expense.UserDeviseConvRate;
						expense.CompanyConvRateCalculated ??= expense.ImputCompanyDeviseConvRate;

						expense.UserDeviseConvRate = r.UserConvRate;
						expense.ImputCompanyDeviseConvRate = r.CompanyConvRate;
						// saveNeeded records that the expense changed and must be saved.
						this.saveNeeded = true;
						this.InvokeOnMainThread(() =>
						{
							this.updateMaxOccurences();
							this.onAmountChanged(fulledited: false);
						});
					});
				});
			}
		}
		
		public ICommand AmountClick
		{
			get
			{
				// Taps on the amount field while it is disabled go to onAmountDisabledClick.
				return new MvxCommand(() => onAmountDisabledClick());
			}
		}
		
		public ICommand DateClick
		{
			get
			{
				// Taps on the date field while it is disabled go to onDateDisabledClick.
				return new MvxCommand(() => onDateDisabledClick());
			}
		}
		
		public ICommand ExpenseActions
		{
			get
			{
				// MvxAsyncCommand awaits the task returned by onExpenseActionsClick.
				return new MvxAsyncCommand(() => onExpenseActionsClick());
			}
		}

		public ICommand OpenMap
		{
			get
			{
				return new MvxCommand(() =>
				{
					this.onOpenMap();
				});
			}
		}

		public ICommand OpenPerDiemDetail
		{
			get
			{
				return new MvxCommand(() => {
					// The per diem calculation detail is built as text and shown in a plain alert.
					var message = this.getPerDiemDetailText();

					Acr.UserDialogs.UserDialogs.Instance.Alert(new Acr.UserDialogs.AlertConfig()
					{
						Title = obsarioApp.DAILY_ALLOWANCE_CALCULATION_DETAIL,
						Message = message
					});
				});
			}
		}

		public ICommand OnEditDistance
		{
			get
			{
				return new MvxCommand(() =>
				{
					// Distance editing is handled by onEditDistance.
					onEditDistance();
				});
			}
		}
		
		public ICommand AutoCommentClick
		{
			get
			{
				return new MvxCommand(() =>
				{
					// The auto comment action is handled by onAutoCommentClick.
					onAutoCommentClick();
				});
			}
		}
	}
}
