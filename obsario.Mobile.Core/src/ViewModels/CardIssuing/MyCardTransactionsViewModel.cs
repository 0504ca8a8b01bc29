/*
 * Shows the connected user's card transactions as a paged, filterable list and opens the detail of
 * one transaction. Startup takes one of two paths. With a transaction unique ID it opens that
 * transaction's detail directly. Otherwise loadViewAsync builds the period and card choices, loads
 * page zero and a total count, and may request a first sync. Once isInitialized is set, the filter
 * setters reload the list through LoadTransactionsAsync, and LoadMore appends later pages using
 * currentPage. The shared Loading flag marks queries in progress and keeps LoadMore from
 * overlapping them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross;
using MvvmCross.Commands;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Manager;
using obsario.Mobile.Core.Extensions;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Mobile.Core.WebServices;
using obsario.Mobile.Provider;
using obsario.Mobile.Core.Services;
using obsario.Provider;
using obsario.Resources;
using telveTor.MvvmCross.MvxPlugins.Connectivity;
using ViewModelRequestTranslation;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
	public class MyCardTransactionsViewModel : BaseViewModel<MyCardTransactionsViewModel.NavigationParameter>
	{
        /// <summary>
        /// Set CardTransactionUniqueID to open one transaction directly; StartSafeAsync checks it
        /// for a non-empty value, and null or empty means the normal list load.
        /// </summary>
        public class NavigationParameter
        {
            public string CardTransactionUniqueID
            {
                get;
                set;
            }
        }

        [InjectField]
        private IAppManager appManager;

        [InjectField]
        private In2fContext context;

        [InjectField]
        private ConnectedUser connectedUser;

        [InjectField]
        private IMyCardTransactionManager myCardTransactionManager;

        [InjectField]
        private IMyCardManager myCardManager;

        [InjectField]
        private IPlatformInfoService platformInfoService;

        [InjectField]
        private IAxeManager axeManager;

        [InjectField]
        private IConnectivity connectivity;

        /// <summary>
        /// Starts true through its field initializer, so the view shows loading before the first
        /// query. LoadTransactionsAsync and onLoadMoreAsync set and clear it, and onLoadMoreAsync
        /// also uses it to avoid overlapping page requests.
        /// </summary>
        public bool Loading
        {
            get => loading;
            set
            {
                if (loading == value)
                    return;

                loading = value;
                RaisePropertyChanged(() => Loading);
            }
        }

        string transactionsAvailable;
        /// <summary>
        /// Caption set by LoadTransactionsAsync: the total count formatted into
        /// NUMBER_TRANSACTIONS, or NO_TRANSACTION_YET when the count is zero.
        /// </summary>
        public string TransactionsAvailable
        {
            get => transactionsAvailable;
            set
            {
                if (transactionsAvailable == value)
                    return;

                transactionsAvailable = value;
                RaisePropertyChanged(() => TransactionsAvailable);
            }
        }

        bool showOfflineInfo;
        /// <summary>
        /// Set by refreshShowOfflineInfo after the first list load.
        /// </summary>
        public bool ShowOfflineInfo
        {
            get => showOfflineInfo;
            set
            {
                if (showOfflineInfo == value)
                    return;

                showOfflineInfo = value;
                RaisePropertyChanged(() => ShowOfflineInfo);
            }
        }

        bool showNoTransactionFoundBanner;
        /// <summary>
        /// Raised when a transaction can't be shown, either because the push path is offline or
        /// because the detail screen returned NotFound. doSync and each detail return clear it
        /// first.
        /// </summary>
        public bool ShowNoTransactionFoundBanner
        {
            get => showNoTransactionFoundBanner;
            set
            {
                if (showNoTransactionFoundBanner == value)
                    return;

                showNoTransactionFoundBanner = value;
                RaisePropertyChanged(() => ShowNoTransactionFoundBanner);
            }
        }

        bool loading = true;

        ObservableCollection<TransactionItem> myTransactions;
        /// <summary>
        /// The list is replaced as a whole rather than mutated, including when pages are appended,
        /// so the setter also raises HasTransaction, which is derived from it.
        /// </summary>
        public ObservableCollection<TransactionItem> MyTransactions
        {
            get
            {
                return myTransactions;
            }
            set
            {
                if (myTransactions == value)
                {
                    return;
                }
                myTransactions = value;
                RaisePropertyChanged(() => MyTransactions);
                RaisePropertyChanged(() => HasTransaction);
            }
        }

        /// <summary>
        /// False for both a null and an empty list.
        /// </summary>
        public bool HasTransaction => MyTransactions?.Any() == true;

        bool isRefreshing;
        /// <summary>
        /// Raises a change on every set, even when the value is unchanged, unlike the other
        /// properties here.
        /// </summary>
        public virtual bool IsRefreshing
        {
            get => isRefreshing;
            set
            {
                isRefreshing = value;
                RaisePropertyChanged(() => IsRefreshing);
            }
        }

        List<string> justificationStatuses;
        public List<string> JustificationStatuses
        {
            get => justificationStatuses;
            set
            {
                if (justificationStatuses == value)
                    return;

                justificationStatuses = value;
            }
        }

        bool isOnlyNotJustified;
        /// <summary>
        /// Setter raises no change notification. When true, queries are narrowed to NotJustified
        /// and NoExpense statuses and to transactions not linked to an open expense.
        /// </summary>
        public bool IsOnlyNotJustified
        {
            get => isOnlyNotJustified;
            set
            {
                if (isOnlyNotJustified == value)
                    return;

                isOnlyNotJustified = value;
            }
        }

        bool isSearchActivated;
        /// <summary>
        /// Gates the card, period and search-text filters: while false, queries ignore
        /// SelectedCard, PeriodFilter and Predicate, even though changing them still triggers a
        /// reload.
        /// </summary>
        public bool IsSearchActivated
        {
            get => isSearchActivated;
            set
            {
                if (isSearchActivated == value)
                    return;

                isSearchActivated = value;
                RaisePropertyChanged(() => IsSearchActivated);
            }
        }

        ComboItem periodFilter;
        /// <summary>
        /// Each change reloads the first page through onFilterAsync without awaiting it;
        /// onFilterAsync skips the reload until loadViewAsync has finished.
        /// </summary>
        public ComboItem PeriodFilter
        {
            get => periodFilter;
            set
            {
                if (periodFilter == value)
                    return;
                periodFilter = value;
                RaisePropertyChanged(() => PeriodFilter);
                onFilterAsync();
            }
        }

        string predicate;
        /// <summary>
        /// Search text, passed to queries only while IsSearchActivated is true.
        /// </summary>
        public string Predicate
        {
            get => predicate;
            set
            {
                if (predicate == value)
                    return;
                predicate = value;
                RaisePropertyChanged(() => Predicate);
                onFilterAsync();
            }
        }

        public ObservableCollection<ComboItem> PeriodFilters { get; set; }

        ComboItem selectedCard;
        /// <summary>
        /// The item with ID 0 is the all-cards entry that loadMyCardsAsync inserts first.
        /// </summary>
        public ComboItem SelectedCard
        {
            get => selectedCard;
            set
            {
                if (selectedCard == value)
                    return;
                selectedCard = value;
                RaisePropertyChanged(() => SelectedCard);
                onFilterAsync();
            }
        }

        public ObservableCollection<ComboItem> MyCards { get; set; }

        public string MyName => DC.Resolve<ConnectedUser>().DisplayName();

        /// <summary>
        /// Casts the injected context to MobileContext, so reading this requires that concrete
        /// type.
        /// </summary>
        public string CompanyName => ((MobileContext)context).Me.Company.Name;

        /// <summary>
        /// These command properties build a new command instance on every read.
        /// </summary>
        public IMvxCommand AvatarClick => new MvxCommand(onAvatarClick);

        /// <summary>
        /// Clears the pull-to-refresh indicator at once rather than after the sync. doSync then
        /// clears the not-found banner and requests a manual sync.
        /// </summary>
        public ICommand ReloadCommand => new MvxCommand(() =>
        {
            IsRefreshing = false;
            doSync();
        });

        public virtual MvxAsyncCommand<TransactionItem> CardTransactionSelected => new MvxAsyncCommand<TransactionItem>(onCardTransactionSelectedAsync);

        public IMvxCommand LoadMore => new MvxAsyncCommand(onLoadMoreAsync);

        public IMvxCommand OnPeriodFilterClick => new MvxCommand(OnPeriodFilterSelected);

        public IMvxCommand OnCardFilterClick => new MvxAsyncCommand(OnCardFilterSelected);

        async Task OnCardFilterSelected()
        {
            // The chooser is asked for an empty entry only when a specific card (ID above 0) is
            // selected, offering a way back to all cards. The null-conditional makes a null
            // SelectedCard count as none.
            var parameter = new MyCardChooserViewModel.NavigationParameter { ShowEmptyItem = SelectedCard?.ID > 0 };
            await this.ShowViewModelForResult<MyCardChooserViewModel, MyCardChooserViewModel.NavigationParameter, MyCardChooserViewModel.NavigationResult>(parameter, onCardSelected);
        }

        void onCardSelected(MyCardChooserViewModel.NavigationResult result)
        {
            // Cancelled or other non-Ok results keep the current card.
            if (result.Result != ViewModelResult.Ok)
                return;

            // Matches by ID against MyCards and returns null when nothing matches. Setting the
            // card triggers the filter reload.
            SelectedCard = MyCards.FirstOrDefault(c => c.ID == result.CardID);
        }

        void OnPeriodFilterSelected()
        {
            // Each option finds its entry by UniqueID with Single, so PeriodFilters must hold
            // exactly one item per key, as initPeriodFilters builds it.
            var options = new List<ActionSheetOption>
            {
                new ActionSheetOption(obsarioApp.PERIOD_LAST_7_DAYS, () => { PeriodFilter = PeriodFilters.Single(f => f.UniqueID == "Last7Days"); }),
                new ActionSheetOption(obsarioApp.PERIOD_LAST_30_DAYS, () => { PeriodFilter = PeriodFilters.Single(f => f.UniqueID == "Last30Days"); }),
                new ActionSheetOption(obsarioApp.PERIOD_LAST_3_MONTHS, () => { PeriodFilter = PeriodFilters.Single(f => f.UniqueID == "Last3Months"); }),
                new ActionSheetOption(obsarioApp.PERIOD_LAST_6_MONTHS, () => { PeriodFilter = PeriodFilters.Single(f => f.UniqueID == "Last6Months"); }),
                new ActionSheetOption(MobileStrings.ALL_PERIOD, () => { PeriodFilter = PeriodFilters.Single(f => f.UniqueID == "AllPeriod"); })
            };
            UserDialogs.Instance.ActionSheet(new ActionSheetConfig
            {
                Options = options,
                Destructive = new ActionSheetOption(appManager.Translate("CANCEL"))
            });
        }

        public void Init()
        {
            Title = appManager.Translate("MY_TRANSACTIONS");
            Loading = true;
        }

        public override bool AutoSync => true;

        /// <summary>
        /// Ignores sync completion until the view model has started. After that it asks the view to
        /// refresh the avatar and reloads the first page without awaiting.
        /// </summary>
        public override void onSyncDone(bool initial = false)
        {
            if (!IsViewModelStarted)
                return;

            ViewCommand?.Invoke("RefreshAvatar");
            LoadTransactionsAsync();
        }

        protected override void StartSafeAsync()
        {
            // Neither path is awaited, and the push path skips the list setup done in
            // loadViewAsync.
            if (!string.IsNullOrEmpty(Param.CardTransactionUniqueID))
                handleTransactionFromPushAsync();
            else
                loadViewAsync();
        }

        async Task handleTransactionFromPushAsync()
        {
            // Opening the detail needs a connection. When offline, only the not-found banner is
            // shown and no navigation happens.
            if (!connectivity.IsConnected)
            {
                ShowNoTransactionFoundBanner = true;
                return;
            }

            var parameter = new MyCardTransactionsDetailViewModel.NavigationParameter() { CardTransactionUniqueID = Param.CardTransactionUniqueID };
            await this.ShowViewModelForResult<MyCardTransactionsDetailViewModel, MyCardTransactionsDetailViewModel.NavigationParameter, MyCardTransactionsDetailViewModel.NavigationResult>(parameter, onMyCardTransactionDetailResult);
        }

        async Task loadViewAsync()
        {
            // Order matters: the period filter and card are set while isInitialized is still
            // false, so their setters don't each reload, and LoadTransactionsAsync then runs once.
            initPeriodFilters();

            await loadMyCardsAsync();
            await LoadTransactionsAsync();
            refreshShowOfflineInfo();

            // If the forced initial sync hasn't been done yet, this flags an initial sync as
            // required and requests one.
            if (!AppSettings.IsForcedInitialSyncDone)
            {
                DC.Resolve<SyncMobileProvider>().SetInitialRequired();
                doSync();
            }

            // Set last, so filter changes from here on reload the list.
            isInitialized = true;
        }

        bool isInitialized;

        async Task onFilterAsync()
        {
            if (!isInitialized)
                return;

            await LoadTransactionsAsync();
        }

        async Task loadMyCardsAsync()
        {
            // Payment methods must be loaded before mapping, because mapIssuedCardToComboItem
            // reads them for card titles.
            loadPaymentMethods();
            var issuedCards = await myCardManager.GetMyIssuedCardsDetailAsync();
            var myCards = issuedCards.Select(mapIssuedCardToComboItem).ToList();
            // The all-cards entry has ID 0 and an empty UniqueID and is placed first. Selecting it
            // here doesn't reload because isInitialized is still false.
            var allItem = new ComboItem {Title = obsarioApp.CARDS_LIST_TITLE, ID = 0, UniqueID = string.Empty};

			myCards.Insert(0, allItem);
			MyCards = new ObservableCollection<ComboItem>(myCards);
			SelectedCard = allItem;
		}

        void loadPaymentMethods()
        {
            // First throws if the company has no axe with SpecificCode PaymentMethod; a null
            // CompanyID is read as 0.
            var paymentMethod = axeManager.GetAxes(connectedUser.CompanyID.GetValueOrDefault()).First(a => a.SpecificCode == "PaymentMethod");
            paymentMethods = axeManager.GetAxeValeurs<PaymentMethodModel>(paymentMethod.ID, new AxeValeurQueryOptions { UserID = connectedUser.ID });
        }

        ComboItem mapIssuedCardToComboItem(IssuedCardListDetail issuedCard)
        {
            var card = new ComboItem { ID = issuedCard.Id };
            // The title is the translated TradCode of the payment method matching the card's
            // PaymentMethodID. With no match, or a null TradCode, it falls back to a default name
            // by card type.
            var tradCode = paymentMethods.FirstOrDefault(pm => pm.ID == issuedCard.PaymentMethodID)?.TradCode;
            card.Title = tradCode != null ? appManager.Translate(tradCode) : getDefaultPaymentMethodName(issuedCard.Type);
            return card;
        }
        string getDefaultPaymentMethodName(string cardType)
        {
	        // Only Virtual, VirtualUnique and Physical have default names; any other type gives a
	        // null title.
	        switch (cardType)
	        {
		        case "Virtual":
			        return obsarioApp.NAME_CARD_VIRTUAL;
		        case "VirtualUnique":
			        return obsarioApp.NAME_CARD_VIRTUAL_UNIQUE;
		        case "Physical":
			        return obsarioApp.NAME_CARD_PHYSICAL;
	        }

	        return null;
        }

		void initPeriodFilters()
        {
            // The same Last3Months instance is both a list entry and the initial selection, so the
            // selection is one of the PeriodFilters items.
            var defaultFilter = new ComboItem { UniqueID = "Last3Months", Title = obsarioApp.PERIOD_LAST_3_MONTHS };
            var periods = new List<ComboItem>
            {
                new ComboItem { UniqueID = "Last7Days", Title = obsarioApp.PERIOD_LAST_7_DAYS },
                new ComboItem { UniqueID = "Last30Days", Title = obsarioApp.PERIOD_LAST_30_DAYS },
                defaultFilter,
                new ComboItem { UniqueID = "Last6Months", Title = obsarioApp.PERIOD_LAST_6_MONTHS },
                new ComboItem { UniqueID = "AllPeriod", Title = MobileStrings.ALL_PERIOD }
            };
            PeriodFilters = new ObservableCollection<ComboItem>(periods);
            PeriodFilter = defaultFilter;
        }

        async Task onCardTransactionSelectedAsync(TransactionItem item)
        {
            var parameter = new MyCardTransactionsDetailViewModel.NavigationParameter { CardTransactionID = item.ID };
            await this.ShowViewModelForResult<MyCardTransactionsDetailViewModel, MyCardTransactionsDetailViewModel.NavigationParameter, MyCardTransactionsDetailViewModel.NavigationResult>(parameter, onMyCardTransactionDetailResult);
        }

        /// <summary>
        /// Runs on any detail result. It clears the banner, reloads the first page without
        /// awaiting, and shows the banner again only for NotFound.
        /// </summary>
        void onMyCardTransactionDetailResult(MyCardTransactionsDetailViewModel.NavigationResult result)
        {
            ShowNoTransactionFoundBanner = false;
            LoadTransactionsAsync();
            if (result.Result == ViewModelResult.NotFound)
                ShowNoTransactionFoundBanner = true;
        }

        /// <summary>
        /// Restarts paging at page zero and replaces the list, so pages appended by LoadMore are
        /// dropped. The list is filled on the main thread before the count query runs, and Loading
        /// is cleared in finally even if either query throws.
        /// </summary>
        public async Task LoadTransactionsAsync()
        {
            Loading = true;

            try
            {
                currentPage = 0;
                var myTransactionItems = await getTransactionsAsync();

                InvokeOnMainThread(() => { fillTransactionItems(myTransactionItems); });

                // The count uses the same filters as the page query but no paging. It also adds a
                // ReceivedDate sort key.
                var transactionCount = await myCardTransactionManager.GetMyCardTransactionsCountAsync(new CardTransactionQueryOptions
                {
                    ExcludedTransactionStatuses = new List<string> { "Received" },
                    JustificationStatuses = IsOnlyNotJustified ? new List<string> { "NotJustified", "NoExpense" } : new List<string>(),
                    NotLinkedToOpenExpense = isOnlyNotJustified,
                    SortKey = "ReceivedDate",
                    IssuedCardID = IsSearchActivated ? (int?) SelectedCard.ID : null,
                    PeriodFrom = IsSearchActivated ? getFromPeriod() : null,
                    Predicate = IsSearchActivated ? predicate : null,
                });

                TransactionsAvailable = transactionCount != 0 ? string.Format(MobileStrings.NUMBER_TRANSACTIONS, transactionCount) : obsarioApp.NO_TRANSACTION_YET;
            }
            finally
            {
                Loading = false;
            }
        }

        /// <summary>
        /// Returns midnight at the start of the day the period reaches back to; for example,
        /// Last7Days read at 14:00 gives 00:00 seven days earlier. AllPeriod and any other key give
        /// null, meaning no lower bound. Reads the field directly, so a filter must already be
        /// selected.
        /// </summary>
        DateTime? getFromPeriod()
        {
            switch (periodFilter.UniqueID)
            {
                case "Last7Days":
                    return DateTime.Now.AddDays(-7).Date;
                case "Last30Days":
                    return DateTime.Now.AddDays(-30).Date;
                case "Last3Months":
                    return DateTime.Now.AddMonths(-3).Date;
                case "Last6Months":
                    return DateTime.Now.AddMonths(-6).Date;
                default:
                    return null;
            }
        }

        void fillTransactionItems(IEnumerable<TransactionItem> myTransactionItems)
        {
            MyTransactions = new ObservableCollection<TransactionItem>(myTransactionItems);
        }

        /// <summary>
        /// Number of items requested per page. currentPage is the index of the last page appended,
        /// reset to 0 by LoadTransactionsAsync.
        /// </summary>
        const int PAGE_SIZE = 20;
        int currentPage;

        List<PaymentMethodModel> paymentMethods;

        async Task<IEnumerable<TransactionItem>> getTransactionsAsync(int pageIndex = 0)
        {
            // Received status is always excluded and card last four digits are hidden. Card,
            // period and text filters apply only while IsSearchActivated is true.
            var transactions = await myCardTransactionManager.GetMyCardTransactionsAsync(new CardTransactionQueryOptions
            {
                ExcludedTransactionStatuses = new List<string> { "Received" },
                Page = pageIndex,
                PageSize = PAGE_SIZE,
                JustificationStatuses = IsOnlyNotJustified ? new List<string> { "NotJustified", "NoExpense" } : new List<string>(),
                NotLinkedToOpenExpense = isOnlyNotJustified,
                IssuedCardID = IsSearchActivated ? (int?) SelectedCard.ID : null,
                PeriodFrom = IsSearchActivated ? getFromPeriod() : null,
                Predicate = IsSearchActivated ? predicate : null,
                HideLastFour = true
            });
            // First throws if no date format matches the user's DateFormatID.
            var dateFormat = appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID);
            // Select is lazy: items are built when the result is enumerated, not here.
            var myTransactionItems = transactions.Select(t =>
				TransactionItem.FromDisplayModel(t, context, connectedUser, appManager, dateFormat,platformInfoService));
			return myTransactionItems;
		}

		void doSync()
		{
            ShowNoTransactionFoundBanner = false;
			DC.Resolve<SyncHandler>().RequestManualSync();
		}

		/// <summary>
		/// Closes this view, releases the list and signals the main view to go to login.
		/// </summary>
		public override void onGoToLogin()
		{
		    Close(this);
			MyTransactions = null;
			MainViewMessenger.RaiseGoToLogin();
		}

        void refreshShowOfflineInfo()
        {
            // True only when the last sync, in local time, is at or before midnight seven days ago
            // and a sync is still required.
            ShowOfflineInfo = (AppSettings.LastSyncv2.ToLocalTime() <= DateTime.Today.AddDays(-7) && AppSettings.IsSyncRequired);
        }

        void onAvatarClick()
        {
            this.ShowViewModel<MyAccountViewModel>();
	    }

        async Task onLoadMoreAsync()
        {
            // Skips while any load is running, which also blocks paging during a first-page
            // reload.
            if (Loading)
                return;

            Loading = true;
            IEnumerable<TransactionItem> transactions;
            try
            {
                transactions = await getTransactionsAsync(currentPage + 1);
            }
            finally
            {
                Loading = false;
            }

            // An empty page means there is nothing more to load. currentPage advances only after a
            // page actually returns items, so an empty or thrown request leaves the index for a
            // retry.
            if (transactions == null || !transactions.Any())
                return;

            currentPage++;

            // Appends by building a new collection from the current items plus the new page. This
            // replaces MyTransactions and raises HasTransaction.
            InvokeOnMainThread(() => { fillTransactionItems(MyTransactions.ToList().Concat(transactions)); });
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            // Releases the list after the base teardown.
            MyTransactions = null;
        }
    }
}
