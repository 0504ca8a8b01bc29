/*
 * Lets the user pick one card transaction that has no expense yet and closes, returning that
 * transaction's payment detail. On start it loads the card payment methods and preselects the one
 * passed in. It then fetches the first page of matching transactions. If the page is full,
 * filtering moves to the server and needs a query of at least three characters; otherwise the
 * fetched list is kept and filtered in memory. Changing FilterQuery or SelectedPaymentMethod
 * starts a fire-and-forget refresh. Each refresh rebuilds Transactions and the empty-state flags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Manager;
using obsario.Provider;


namespace obsario.Mobile.Core.ViewModels.Expense
{
    public partial class CardTransactionLinkerViewModel : BaseViewModel<CardTransactionLinkerViewModel.NavigationParameter, CardTransactionLinkerViewModel.NavigationResult>
    {
        [InjectField]
        private ConnectedUser connectedUser;

        [InjectField]
        private IAppManager appManager;

        [InjectField]
        private In2fContext context;

        [InjectField]
        private IAxeManager axeManager;

        [InjectField]
        private IMyCardTransactionManager myCardTransactionManager;

        [InjectField]
        private Services.IPlatformInfoService platformInfoService;

        #region Properties
        private string hint = string.Empty;
        /// <summary>
        /// Kept as-is; the setter always raises a change notification, even when the value is
        /// unchanged.
        /// </summary>
        public string Hint
        {
            get { return hint; }
            set
            {
                hint = value;
                RaisePropertyChanged(() => Hint);
            }
        }

        private bool _ShowNoResult = false;
        public bool ShowNoResult
        {
            get { return _ShowNoResult; }
            set
            {
                _ShowNoResult = value;
                RaisePropertyChanged(() => ShowNoResult);
            }
        }

        private bool _ShowNoValue = false;
        public bool ShowNoValue
        {
            get { return _ShowNoValue; }
            set
            {
                _ShowNoValue = value;
                RaisePropertyChanged(() => ShowNoValue);
            }
        }

        private bool _ShowBigDataInfo = false;
        public bool ShowBigDataInfo
        {
            get { return _ShowBigDataInfo; }
            set
            {
                _ShowBigDataInfo = value;
                RaisePropertyChanged(() => ShowBigDataInfo);
            }
        }

        /// <summary>
        /// True once the first fetch returned a full page of 100 rows, meaning the server may hold
        /// more than could be filtered locally.
        /// </summary>
        public bool BigDataMode => lotOfData;

        private ObservableCollection<TransactionItem> _transactions;
        public ObservableCollection<TransactionItem> Transactions
        {
            get
            {
                return _transactions;
            }
            set
            {
                _transactions = value;
                RaisePropertyChanged(() => Transactions);
            }
        }

        private string _FilterQuery = string.Empty;
        /// <summary>
        /// The equality guard stops a repeated identical value from starting another filter round.
        /// Filtering starts before the change notification is raised.
        /// </summary>
        public string FilterQuery
        {
            get
            {
                return _FilterQuery;
            }
            set
            {
                if (_FilterQuery == value) return;
                _FilterQuery = value;
                filterQueryChangedAsync();
                RaisePropertyChanged(() => FilterQuery);
            }
        }

        private bool _ShowEmptyView = false;
        public bool ShowEmptyView
        {
            get { return _ShowEmptyView; }
            set
            {
                if (_ShowEmptyView == value) return;
                _ShowEmptyView = value;
                RaisePropertyChanged(() => ShowEmptyView);
            }
        }

        /// <summary>
        /// Starts true so the view shows loading until setCardTransactionLinkerContentAsync
        /// finishes its first load.
        /// </summary>
        private bool _Loading = true;
        public bool Loading
        {
            get { return _Loading; }
            set
            {
                if (_Loading == value) return;
                _Loading = value;
                RaisePropertyChanged(() => Loading);
            }
        }

        private List<PaymentMethodModel> _PaymentMethods;
        public List<PaymentMethodModel> PaymentMethods
        {
            get { return _PaymentMethods; }
            set
            {
                _PaymentMethods = value;
                RaisePropertyChanged(() => PaymentMethods);
            }
        }

        private PaymentMethodModel _SelectedPaymentMethod;
        /// <summary>
        /// Every assignment, even of the same value, starts a fire-and-forget reload from the
        /// server, because the payment method is part of the query.
        /// </summary>
        public PaymentMethodModel SelectedPaymentMethod
        {
            get { return _SelectedPaymentMethod; }
            set
            {
                _SelectedPaymentMethod = value;
                loadTransactionsAsync();
                RaisePropertyChanged(() => SelectedPaymentMethod);
            }
        }
        #endregion

        #region Command
        /// <summary>
        /// A new command instance is built on every read of this property.
        /// </summary>
        public virtual MvxAsyncCommand<TransactionItem> CardTransactionSelected
        {
            get
            {
                return new MvxAsyncCommand<TransactionItem>(onCardTransactionSelected);
            }
        }

        /// <summary>
        /// Fetches the full payment detail for the tapped row and closes the view, passing that
        /// detail back with an Ok result.
        /// </summary>
        private async Task<bool> onCardTransactionSelected(TransactionItem item)
        {
            CardTransactionPaymentDetail detail = await myCardTransactionManager.GetMyCardTransactionPaymentDetail(item.ID);
            var nav = new NavigationResult()
            {
                CardTransactionPaymentDetail = detail,
                Result = ViewModelResult.Ok
            };
            return await navigationService.CloseAsync(this, nav);
        }
        #endregion

        #region ViewModel life cycle
        /// <summary>
        /// initialized must be set first, because setCardTransactionLinkerContentAsync returns at
        /// once while it is false. The content load is not awaited.
        /// </summary>
        protected override void StartSafeAsync()
        {
            initialized = true;
            Title = obsario.Resources.MobileStrings.TRANSACTIONS;
            setCardTransactionLinkerContentAsync();
        }

        /// <summary>
        /// Closes with a Cancel result and no payment detail; the close task is not awaited.
        /// </summary>
        public override void Cancel()
        {
            navigationService.CloseAsync(this, new NavigationResult() { Result = ViewModelResult.Cancel });
        }
        #endregion

        /// <summary>
        /// Needs connectedUser.CompanyID to have a value. Payment methods are only loaded when the
        /// company has an axe whose SpecificCode is "PaymentMethod". Without one, PaymentMethods
        /// and SelectedPaymentMethod stay null and transactions are queried with no payment method.
        /// </summary>
        private async Task setCardTransactionLinkerContentAsync()
        {
            if (!initialized) return;
            Loading = true;

            paymentMethodAxeId = axeManager.GetAxes(connectedUser.CompanyID.Value).FirstOrDefault(a => a.SpecificCode == "PaymentMethod")?.ID;
            if (paymentMethodAxeId.HasValue)
            {
                var query = new AxeValeurQueryOptions
                {
                    UserID = Param.ExpenseAffectedUserID,
                };
                // Only card payment methods for the affected user are kept. They are written to
                // the backing fields rather than the properties, so the SelectedPaymentMethod
                // setter does not start a second load before the awaited one below.
                _PaymentMethods = axeManager.GetAxeValeurs<PaymentMethodModel>(paymentMethodAxeId.Value, query).Where(pm => pm.IsOBSARIOCard).ToList();
                // Index 0 is an entry with ID 0 that stands for every card. FilterPredicate treats
                // ID 0 as no payment method filter.
                PaymentMethods.Insert(0, new PaymentMethodModel()
                {
                    TradCode = "CARDS_LIST_TITLE",
                    ID = 0,
                    Type = string.Empty
                });
                // Stays null if CurrentPaymentMethodID matches none of the listed entries.
                _SelectedPaymentMethod = PaymentMethods.FirstOrDefault(p => p.ID == Param.CurrentPaymentMethodID);
            }

            await loadTransactionsAsync();

            await InvokeOnMainThreadAsync(() =>
            {
                Loading = false;
            });
        }

        /// <summary>
        /// Reloads the unfiltered first page for the current payment method. It then decides
        /// between local and server filtering and applies the current FilterQuery.
        /// </summary>
        private async Task loadTransactionsAsync()
        {
            var ctiList = await getCardTransactionItemsAsync(null);
            var transImports = ctiList.Select(r => TransactionItem.FromDisplayModel(r, context, connectedUser, appManager, Param.DateFormat, platformInfoService)).ToList();

            // A page is capped at 100 rows. For example, 100 results turn on big-data mode and
            // clear the local list, while 42 results keep those 42 rows for in-memory filtering.
            lotOfData = transImports.Count >= 100;
            currentTransactionItems = lotOfData ? new List<CardTransactionItem>() : ctiList;
            filterQueryChangedAsync();
        }

        /// <summary>
        /// Only transactions with no linked expense and an authorised or captured status are
        /// requested, at most 100 per call. A null predicate means no text filter; a null
        /// SelectedPaymentMethod sends no payment method.
        /// </summary>
        private async Task<List<CardTransactionItem>> getCardTransactionItemsAsync(string predicate)
        {
            var query = new CardTransactionQueryOptions()
            {
                JustificationStatuses = new List<string> { "NoExpense" },
                TransactionStatuses = new List<string> { "Authorised", "AuthAdjustmentAuthorised", "Captured" },
                Predicate = predicate,
                PageSize = 100,
                PaymentMethodId = SelectedPaymentMethod?.ID
            };

            return await myCardTransactionManager.GetMyCardTransactionsAsync(query);
        }

        #region Filter
        /// <summary>
        /// This is async void and runs fire-and-forget from property setters. Overlapping calls can
        /// finish out of order, so only the most recently started call sets Transactions.
        /// </summary>
        private async void filterQueryChangedAsync()
        {
            var requestId = ++filterRequestId;
            var transaction = await OnFilterAsync();
            // A newer filter round started while this one was awaiting, so this stale result is
            // dropped.
            if (requestId != filterRequestId) return;
            // OnFilterAsync returns null in local mode when no list is loaded yet. In that case
            // the previous Transactions are kept.
            if (transaction != null)
                Transactions = new ObservableCollection<TransactionItem>(transaction);

            refreshAllEmptyPanel();
        }

        /// <summary>
        /// The flags are set on the main thread because they are bound to the view.
        /// </summary>
        private void refreshAllEmptyPanel()
        {
            InvokeOnMainThread(() =>
            {
                refreshNoResult();
                refreshBigDataInfo();
            });
        }

        private void refreshNoResult()
        {
            // A null Transactions gives false here. In big-data mode the no-result panel never
            // shows; the big-data hint covers that case.
            ShowNoResult = Transactions?.Count == 0 && !lotOfData;
        }

        private void refreshBigDataInfo()
        {
            // For example, with a query of "ab" the hint stays visible and the list is empty.
            // Typing "abc" hides the hint and queries the server.
            ShowBigDataInfo = lotOfData && (string.IsNullOrEmpty(_FilterQuery) || _FilterQuery.Length < 3);
        }

        /// <summary>
        /// Local mode filters the stored rows with FilterPredicate and makes no server call.
        /// Big-data mode returns an empty list for queries under three characters. Otherwise it
        /// sends the query to the server as the predicate, and the results are not passed through
        /// FilterPredicate.
        /// </summary>
        protected virtual async Task<List<TransactionItem>> OnFilterAsync()
        {
            if (!lotOfData)
            {
                return currentTransactionItems?.Where(FilterPredicate)
               .Select(r => TransactionItem.FromDisplayModel(r, context, connectedUser, appManager, Param.DateFormat, platformInfoService)).ToList();
            }
            else
            {
                if (_FilterQuery.Length < 3)
                {
                    return new List<TransactionItem>();
                }
                var ctiList = await getCardTransactionItemsAsync(_FilterQuery);
                return ctiList.Select(r => TransactionItem.FromDisplayModel(r, context, connectedUser, appManager, Param.DateFormat, platformInfoService)).ToList();
            }
        }

        /// <summary>
        /// The filter text is parsed again for every row. A row matches if any of these holds: its
        /// received date equals the query read as a date in the user's culture; a non-blank text
        /// field contains the query once both are lowercased and stripped of diacritics; or, for a
        /// numeric query, an amount contains its digits. An empty query matches every row that has
        /// at least one non-blank text field, because Contains with an empty string is true.
        /// </summary>
        protected virtual Func<CardTransactionItem, bool> FilterPredicate
        {
            get
            {
                return t =>
                {
                    bool isDate = DateTime.TryParse(_FilterQuery, new CultureInfo(connectedUser.Culture), DateTimeStyles.None, out var date);
                    string replacedFilter = StringHelper.RemoveDiacritics(_FilterQuery.ToLowerInvariant());
                    bool isNumber = _IsNumberRegex().IsMatch(_FilterQuery);
                    // Decimal separators are removed from a numeric query, so "12,50" becomes
                    // "1250". That digit string is compared with Amount times 100 and with
                    // OriginalAmount formatted to two decimals with commas removed.
                    string replacedFilterType = isNumber ? _RemoveSeparatorsRegex().Replace(_FilterQuery, string.Empty) : string.Empty;
                    // Because && binds tighter than ||, each null or blank check guards only its
                    // own field.
                    bool predicate = isDate && t.ReceivedDate != null && t.ReceivedDate.Value.Date == date
                        || !string.IsNullOrWhiteSpace(t.CardHolderFirstName) && StringHelper.RemoveDiacritics(t.CardHolderFirstName.ToLowerInvariant()).Contains(replacedFilter)
                        || !string.IsNullOrWhiteSpace(t.CardHolderLastName) && StringHelper.RemoveDiacritics(t.CardHolderLastName.ToLowerInvariant()).Contains(replacedFilter)
                        || !string.IsNullOrWhiteSpace(t.CardHolderEmail) && StringHelper.RemoveDiacritics(t.CardHolderEmail.ToLowerInvariant()).Contains(replacedFilter)
                        || !string.IsNullOrWhiteSpace(t.LastFour) && StringHelper.RemoveDiacritics(t.LastFour.ToLowerInvariant()).Contains(replacedFilter)
                        || !string.IsNullOrWhiteSpace(t.MerchantCity) && StringHelper.RemoveDiacritics(t.MerchantCity.ToLowerInvariant()).Contains(replacedFilter)
                        || !string.IsNullOrWhiteSpace(t.MerchantName) && StringHelper.RemoveDiacritics(t.MerchantName.ToLowerInvariant()).Contains(replacedFilter)
                        || !string.IsNullOrWhiteSpace(t.Description) && StringHelper.RemoveDiacritics(t.Description.ToLowerInvariant()).Contains(replacedFilter)
                        || isNumber && ((t.Amount * 100).ToString().TrimStart().Contains(replacedFilterType)
                        || isNumber && t.OriginalAmount.ToString("F2").Replace(",", "").TrimStart().Contains(replacedFilterType));

                    // On top of the text match, a row must belong to the selected payment method,
                    // unless no method or the all-cards entry with ID 0 is chosen.
                    bool hasPaymentMethodFilter = SelectedPaymentMethod != null && SelectedPaymentMethod.ID != 0;
                    if (hasPaymentMethodFilter)
                    {
                        predicate = predicate && t.PaymentMethodId == SelectedPaymentMethod.ID;
                    }
                    return predicate;
                };
            }
        }
        #endregion

        #region ChoosePaymentMethod
        /// <summary>
        /// Does nothing when the company has no payment method axe. This also means
        /// onPaymentMethodSelected only runs after PaymentMethods has been loaded.
        /// </summary>
        public ICommand ChoosePaymentMethod
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (paymentMethodAxeId == null)
                    {
                        return;
                    }
                    var nav = new Referentiels.BaseAxeValeurListViewModel.NavigationParameter
                    {
                        SelectionMode = true,
                        ShowEmptyItem = true,
                        AxeID = paymentMethodAxeId.Value
                    };
                    ShowViewModelForResult<CardIssuing.CardTransactionPaymentMethodListViewModel, Referentiels.BaseAxeValeurListViewModel.NavigationParameter, Referentiels.BaseAxeValeurListViewModel.NavigationResult>(nav, onPaymentMethodSelected);
                });
            }
        }

        /// <summary>
        /// Any result other than Ok leaves the selection unchanged. If the returned ID is not in
        /// PaymentMethods, the selection becomes null and the reload runs without a payment method.
        /// </summary>
        private void onPaymentMethodSelected(obsario.Mobile.Core.ViewModels.Referentiels.BaseAxeValeurListViewModel.NavigationResult result)
        {
            if (result.Result != ViewModelResult.Ok)
            {
                return;
            }
            SelectedPaymentMethod = PaymentMethods.FirstOrDefault(pm => pm.ID == result.AxeValeurID);
        }
        #endregion

        #region Fields
        /// <summary>
        /// Set only in setCardTransactionLinkerContentAsync. It remains null when the company has
        /// no payment method axe.
        /// </summary>
        private int? paymentMethodAxeId = null;
        /// <summary>
        /// Rows held for in-memory filtering; in big-data mode this list is empty.
        /// </summary>
        private List<CardTransactionItem> currentTransactionItems = null;
        private bool initialized = false;
        private bool lotOfData = false;
        /// <summary>
        /// Increased by each filter round so that late results from older rounds can be recognised
        /// and dropped.
        /// </summary>
        private int filterRequestId = 0;

        /// <summary>
        /// Matches an optional minus sign, digits, then at most one dot or comma followed by more
        /// digits, such as "-12", "12." or "12,50".
        /// </summary>
        [GeneratedRegex(@"^-?\d+[.,]?\d*$")]
        private static partial Regex _IsNumberRegex();

        [GeneratedRegex(@"[.,]")]
        private static partial Regex _RemoveSeparatorsRegex();
        #endregion

        #region Navigation Class
        public class NavigationParameter
        {
            /// <summary>
            /// Sent as the user in the payment method query, so only that user's card payment
            /// methods are listed.
            /// </summary>
            public int ExpenseAffectedUserID { get; set; }
            public DateFormatModel DateFormat { get; set; }
            /// <summary>
            /// Preselects the matching payment method when the view starts.
            /// </summary>
            public int CurrentPaymentMethodID { get; set; }
        }

        public class NavigationResult
        {
            /// <summary>
            /// Null is not expected here with an Ok result, since onCardTransactionSelected always
            /// fills it. A Cancel result leaves it unset.
            /// </summary>
            public CardTransactionPaymentDetail CardTransactionPaymentDetail { get; set; }
            public ViewModelResult Result { get; set; }
        }

        #endregion
    }
}
