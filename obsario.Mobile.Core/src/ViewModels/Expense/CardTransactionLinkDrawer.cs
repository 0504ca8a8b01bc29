/*
 * View model for a drawer that shows which card transaction, if any, an expense is linked to, and
 * lets the user link, change or remove it. All display state comes from the single
 * cardTransactionPaymentDetail field: the constructor stores it and calls setDrawerContent, which
 * rebuilds every bound property from it. OpenLinker navigates to CardTransactionLinkerViewModel,
 * waits for that screen to close, and on an Ok result swaps in the returned detail, rebuilds the
 * content and raises LinkDone. DeleteLink clears the field, raises DeleteLinkDone, rebuilds the
 * content and then turns on the "deleted" notice. The owner learns of changes only through these
 * two events.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Mobile.Core.Services;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public class CardTransactionLinkDrawer : MvxViewModel
	{
		/// <summary>
		/// Raised only after the linker screen closes with Ok; the argument is the newly chosen
		/// transaction detail, already shown in the drawer.
		/// </summary>
		public event EventHandler<CardTransactionPaymentDetail> LinkDone;

		/// <summary>
		/// Raised only when an existing link is removed; it is raised before the drawer content is
		/// rebuilt.
		/// </summary>
		public event EventHandler DeleteLinkDone;

		private readonly In2fContext context;

		private readonly IAppManager appManager;

		private readonly ConnectedUser connectedUser;

		private readonly int expenseAffectedUserID;

		private readonly INavigationService navigationService;

		private bool _showCardTransactionOrderLinker;
		
		private string _transactionMerchantInfo;
		
		private string _transactionDate;
		
		private string _transactionOriginalAmount;

		private string _transactionButtonLabel;
		
		private bool _showDeleteCardTransactionLink;

		private CardTransactionPaymentDetail cardTransactionPaymentDetail;

		private bool _showTransactionInfo;
		
		private bool _showTransactionDeletedInfo;
		
		private string _transactionInfo;

		private bool _hasTransaction;

		/// <summary>
		/// A new command instance is built on every read, so bindings that read the property twice
		/// get different objects.
		/// </summary>
		public ICommand OpenLinker
		{
			get
			{
				return new MvxAsyncCommand(onOpenLinkerAsync);
			}
		}

		public ICommand DeleteLink
		{
			get
			{
				return new MvxCommand(onDeleteLink);
			}
		}

		/// <summary>
		/// May be null; the linker then receives 0 as the current payment method ID.
		/// </summary>
		public PaymentMethodModel PaymentMethod { get; set; }

		/// <summary>
		/// Like the other properties here, the setter raises PropertyChanged only when the value
		/// actually differs, so repeated resets cause no extra UI updates.
		/// </summary>
		public bool ShowCardTransactionLinker
		{
			get
			{
				return _showCardTransactionOrderLinker;
			}
			set
			{
				if (_showCardTransactionOrderLinker != value)
				{
					_showCardTransactionOrderLinker = value;
					RaisePropertyChanged(() => ShowCardTransactionLinker);
				}
			}
		}

		public string TransactionTitle
		{
			get
			{
				return MobileStrings.TRANSACTION;
			}
		}

		public string TransactionMerchantInfo
		{
			get
			{
				return _transactionMerchantInfo;
			}
			private set
			{
				if (_transactionMerchantInfo != value)
				{
					_transactionMerchantInfo = value;
					RaisePropertyChanged(() => TransactionMerchantInfo);
				}
			}
		}

		public string TransactionDate
		{
			get
			{
				return _transactionDate;
			}
			private set
			{
				if (_transactionDate != value)
				{
					_transactionDate = value;
					RaisePropertyChanged(() => TransactionDate);
				}
			}
		}

		public string TransactionOriginalAmount
		{
			get
			{
				return _transactionOriginalAmount;
			}
			private set
			{
				if (_transactionOriginalAmount != value)
				{
					_transactionOriginalAmount = value;
					RaisePropertyChanged(() => TransactionOriginalAmount);
				}
			}
		}

		public string TransactionButtonLabel
		{
			get
			{
				return _transactionButtonLabel;
			}
			private set
			{
				if (_transactionButtonLabel != value)
				{
					_transactionButtonLabel = value;
					RaisePropertyChanged(() => TransactionButtonLabel);
				}
			}
		}

		public bool ShowDeleteCardTransactionLink
		{
			get
			{
				return _showDeleteCardTransactionLink;
			}
			set
			{
				if (_showDeleteCardTransactionLink != value)
				{
					_showDeleteCardTransactionLink = value;
					RaisePropertyChanged(() => ShowDeleteCardTransactionLink);
				}
			}
		}

		public bool ShowTransactionInfo
		{
			get
			{
				return _showTransactionInfo;
			}
			set
			{
				if (_showTransactionInfo != value)
				{
					_showTransactionInfo = value;
					RaisePropertyChanged(() => ShowTransactionInfo);
				}
			}
		}
		
		public bool ShowTransactionDeletedInfo
		{
			get
			{
				return _showTransactionDeletedInfo;
			}
			set
			{
				if (_showTransactionDeletedInfo != value)
				{
					_showTransactionDeletedInfo = value;
					RaisePropertyChanged(() => ShowTransactionDeletedInfo);
				}
			}
		}

		public string TransactionInfo
		{
			get
			{
				return _transactionInfo;
			}
			private set
			{
				if (_transactionInfo != value)
				{
					_transactionInfo = value;
					RaisePropertyChanged(() => TransactionInfo);
				}
			}
		}

		public bool HasTransaction
		{
			get
			{
				return _hasTransaction;
			}
			set
			{
				if (_hasTransaction != value)
				{
					_hasTransaction = value;
					RaisePropertyChanged(() => HasTransaction);
				}
			}
		}

		public CardTransactionLinkDrawer(In2fContext context, INavigationService navigationService, IAppManager appManager,
			ConnectedUser connectedUser, int expenseAffectedUserID, CardTransactionPaymentDetail cardTransactionPaymentDetail, PaymentMethodModel paymentMethod)
		{
			this.context = context;
			this.navigationService = navigationService;

			this.appManager = appManager;
			this.connectedUser = connectedUser;
			this.cardTransactionPaymentDetail = cardTransactionPaymentDetail;
			this.expenseAffectedUserID = expenseAffectedUserID;
			PaymentMethod = paymentMethod;

			// Runs here so every bound property has its initial value before any view binds.
			setDrawerContent();
		}

		/// <summary>
		/// Resets every display property first, so values from a previous transaction never survive
		/// a switch to "not linked" or to another transaction.
		/// </summary>
		private void setDrawerContent()
		{
			TransactionDate = null;
			TransactionOriginalAmount = null;
			TransactionMerchantInfo = null;
			ShowDeleteCardTransactionLink = false;
			ShowTransactionInfo = false;
			TransactionInfo = null;
			ShowTransactionDeletedInfo = false;
			HasTransaction = false;

			if (cardTransactionPaymentDetail == null)
			{
				TransactionButtonLabel = obsarioApp.LINK;
				TransactionInfo = obsarioApp.EXPENSE_NOT_LINKED_TO_TRANSACTION;
				ShowTransactionInfo = true;
			}
			else
			{
				HasTransaction = true;

				ShowDeleteCardTransactionLink = true;
				TransactionButtonLabel = obsarioApp.MODIFY;
				TransactionMerchantInfo = cardTransactionPaymentDetail.MerchantInfo;
				// First throws if no date format matches the user's DateFormatID, so the
				// constructor fails in that case whenever a detail is present.
				var dateFormat = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID);
				// Hours are not padded and minutes are padded to two digits: a value date of 09:05
				// gives "9" and "05" in the template.
				var strTime = MobileStrings.HOURS_MINUTES_FORMAT
					.Replace("{{hours}}", cardTransactionPaymentDetail.ValueDate.Hour.ToString())
					.Replace("{{minutes}}", cardTransactionPaymentDetail.ValueDate.Minute.ToString("D2"));
				// The long date and the time are joined with a space before the first letter is
				// capitalized, so only the start of the date part is affected.
				TransactionDate =
					$"{StringHelper.CapitalizeFirstLetter(cardTransactionPaymentDetail.ValueDate.ToString(dateFormat.FormatLong) + " " + strTime, false)}";
				TransactionOriginalAmount = context.FormatAmount(connectedUser.CurrencyBeforeAmount, cardTransactionPaymentDetail.OriginalAmount, cardTransactionPaymentDetail.OriginalSigle, false, "Default", "0.00");
			}
		}

		/// <summary>
		/// Any result other than Ok leaves the field, the display and the events untouched.
		/// </summary>
		private async Task onOpenLinkerAsync()
		{
			var result = await showTransactionLinkerAsync();

			if (result.Result == ViewModelResult.Ok)
			{
				cardTransactionPaymentDetail = result.CardTransactionPaymentDetail;

				setDrawerContent();

				LinkDone?.Invoke(this, cardTransactionPaymentDetail);
			}
		}

		private async Task<CardTransactionLinkerViewModel.NavigationResult> showTransactionLinkerAsync()
		{
			// Same lookup as in setDrawerContent, so it throws under the same condition.
			var param = new CardTransactionLinkerViewModel.NavigationParameter
			{
				DateFormat = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID),
				ExpenseAffectedUserID = expenseAffectedUserID,
				CurrentPaymentMethodID = PaymentMethod?.ID ?? 0
			};


			// The navigation call does not return the screen's result, so the close callback
			// completes this source; TrySetResult ignores any later call after the first.
			var tcs = new TaskCompletionSource<CardTransactionLinkerViewModel.NavigationResult>();
			Action<CardTransactionLinkerViewModel.NavigationResult> onClose = (result) => { tcs.TrySetResult(result); };

			await navigationService.NavigateAsync<
				CardTransactionLinkerViewModel, CardTransactionLinkerViewModel.NavigationParameter,
				CardTransactionLinkerViewModel.NavigationResult>(param, onClose);

			// Completes only once the linker invokes onClose, not when NavigateAsync returns.
			return await tcs.Task;
		}

		/// <summary>
		/// Does nothing when no transaction is linked, so DeleteLinkDone is never raised twice for
		/// one link.
		/// </summary>
		private void onDeleteLink()
		{
			if (cardTransactionPaymentDetail == null)
			{
				return;
			}

			cardTransactionPaymentDetail = null;
			DeleteLinkDone?.Invoke(this, EventArgs.Empty);

			setDrawerContent();
			// Set after setDrawerContent, which would otherwise reset it to false.
			ShowTransactionDeletedInfo = true;
		}
	}
}
