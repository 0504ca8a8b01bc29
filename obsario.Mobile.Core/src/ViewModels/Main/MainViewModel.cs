/*
 * Builds and drives the signed-in app's main screen. It assembles a side menu from the user's
 * permissions, account settings and reference axes, and routes each menu selection to a navigation
 * command. StartSafeAsync subscribes to sync and messenger events and builds the menu.
 * ViewAppeared then makes the first navigation: to settings, to the target of a pending app link,
 * or to the main view. A finished sync rebuilds the menu, while restart and login messages drop
 * the subscriptions, close this view model and open a new one; logging out also deletes the
 * per-user database file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Commands;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Models.PushNotifications;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.Linking;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels.CardIssuing;
using obsario.Mobile.Core.ViewModels.InternalMail;
using obsario.Mobile.Core.ViewModels.Referentiels;
using obsario.Mobile.Core.ViewModels.Validation;
using obsario.Mobile.Core.WebServices;
using obsario.Provider;
using obsario.Resources;
using obsario.Services;
using telveTor.MvvmCross.MvxPlugins.Analytics;
using telveTor.MvvmCross.MvxPlugins.Connectivity;
using Newtonsoft.Json;
using TinyMessenger;
using Acr.UserDialogs;
using ZendaNoFramework;

namespace obsario.Mobile.Core.ViewModels.Main
{
    public class MainViewModel : BaseViewModel<MainViewModel.Parameters>
    {
        #region Injected
        
        /// <summary>
        /// Fields marked InjectField start null here and are read by the app link, card payment and
        /// menu code; several other members resolve their own instances through DC on each call
        /// instead.
        /// </summary>
        [InjectField]
        private ConnectedUser connectedUser = null;
        
        [InjectField]
        private SharedReceiptHandler sharedReceiptHandler = null;

        [InjectField]
        private AppLinkHandler appLinkHandler  = null;
        
        [InjectField]
        private IAxeManager axeManager  = null;
        
        [InjectField]
        private IAppManager appManager  = null;
        [InjectField]
        private IAvailableAccountService availableAccountService  = null;
        
        #endregion

        #region Commands

        /// <summary>
        /// Each command property builds a new MvxCommand on every read. The three axe commands take
        /// the axe ID from MenuItem.NavigationParameter, which onMenuItemSelected passes to
        /// Execute, and wrap it in the list view model's navigation parameter.
        /// </summary>
        public IMvxCommand NavigateToAxe => new MvxCommand<int>(axeID =>
        {
            var nav = new BaseAxeValeurListViewModel.NavigationParameter { AxeID = axeID };
            ShowViewModelForResult<AxeValeurListViewModel, BaseAxeValeurListViewModel.NavigationParameter, BaseAxeValeurListViewModel.NavigationResult>(nav, null);
        });
        public IMvxCommand NavigateToPaymentMethod => new MvxCommand<int>(axeID =>
        {
            var nav = new BaseAxeValeurListViewModel.NavigationParameter { AxeID = axeID };
            ShowViewModelForResult<PaymentMethodListViewModel, BaseAxeValeurListViewModel.NavigationParameter, BaseAxeValeurListViewModel.NavigationResult>(nav, null);
        });
        
        public IMvxCommand NavigateToClient => new MvxCommand<int>(axeID =>
        {
            var nav = new BaseAxeValeurListViewModel.NavigationParameter { AxeID = axeID };
            ShowViewModelForResult<ClientListViewModel, BaseAxeValeurListViewModel.NavigationParameter, BaseAxeValeurListViewModel.NavigationResult>(nav, null);
        });
        
        public IMvxCommand NavigateToInternalMail => new MvxCommand(() => ShowViewModel<InternalMailListViewModel>());
        public IMvxCommand NavigateToSettings => new MvxCommand(() => ShowViewModel<SettingsViewModel>());
        public IMvxCommand NavigateToReportList => new MvxCommand(() => ShowViewModel<ReportListViewModel>());
        public IMvxCommand NavigateToMyCards => new MvxCommand(() => ShowViewModel<MyCardsViewModel>());
        public IMvxCommand NavigateToMyCardTransactions => new MvxCommand(() => ShowViewModel<MyCardTransactionsViewModel>());
        public IMvxCommand NavigateToCardLimitsList => new MvxCommand(() => ShowViewModel<obsario.Mobile.Core.ViewModels.CardIssuing.CardLimitsListViewModel>());
        public IMvxCommand NavigateToMissionOrderList => new MvxCommand(() => ShowViewModel<MissionOrderListViewModel>());
        public IMvxCommand NavigateToAbout => new MvxCommand(() => ShowViewModel<AboutViewModel>());
        public IMvxCommand NavigateToVehicle => new MvxCommand(() => ShowViewModel<VehicleListViewModel, VehicleListViewModel.NavigationParameter>(new VehicleListViewModel.NavigationParameter()));
        public IMvxCommand NavigateToFavTrip => new MvxCommand(() => ShowViewModel<FavTripListViewModel>());
        /// <summary>
        /// This command opens no screen; it only shows the explanatory alert built in
        /// onNotImplemented.
        /// </summary>
        public IMvxCommand NavigateToCategoryList => new MvxCommand(onNotImplemented);
        public IMvxCommand NavigateToMainView => new MvxCommand(() => base.NavigateToMainView());
        public IMvxCommand NavigateToValidation => new MvxCommand(() =>
        {
            // Opens on mission orders only for a user who can approve mission orders but not
            // reports. For example, CanApproveMissionOrder true and CanApprove false gives
            // "MissionOrders"; both true gives "Reports".
            var nav = new ValidationViewModel.NavigationParameter() { ReportType = CoreHelper.Context.Me.CanApproveMissionOrder && !CoreHelper.Context.Me.CanApprove ? "MissionOrders" : "Reports" };
            ShowViewModel<ValidationViewModel, ValidationViewModel.NavigationParameter>(nav);
        });

        /// <summary>
        /// Groups and leaf items share one handler, which does nothing for a group that has
        /// children.
        /// </summary>
        public IMvxCommand MenuItemSelected => new MvxCommand<MainViewModel.MenuItem>(onMenuItemSelected);
        public IMvxCommand MenuGroupSelected => new MvxCommand<MainViewModel.MenuItem>(onMenuItemSelected);

        public ICommand Disconnect => new MvxCommand(onDisconnect);

        #endregion

        #region Properties

        /// <summary>
        /// These resolve ConnectedUser through DC on each read, so they reflect the current session
        /// user when bindings refresh.
        /// </summary>
        public string Mail => DC.Resolve<ConnectedUser>().Mail;
        public string UserName => DC.Resolve<ConnectedUser>().DisplayName();

        /// <summary>
        /// The value is recomputed on each read, but the screen only updates when PropertyChanged
        /// is raised for it, for example by RaiseAllPropertiesChanged after a sync.
        /// </summary>
        public string ConnectionState
        {
            get
            {
                IConnectivity connectivity = DC.Resolve<IConnectivity>();
                if (!connectivity.IsConnected)
                    return CoreHelper.MobileStrings("INTERNET_OFFLINE");
                else
                    return CoreHelper.MobileStrings("INTERNET_ONLINE");
            }
        }

        /// <summary>
        /// Converts the stored last sync time to local time and formats it with DateTime's default
        /// ToString, which follows the current culture.
        /// </summary>
        public string LastSync
        {
            get
            {
                var lastSync = AppSettings.LastSyncv2;
                lastSync = lastSync.ToLocalTime();

                return lastSync.ToString();
            }
        }

        public bool LastSyncIsOk => DC.Resolve<SyncHandler>().LastSyncResult;

        /// <summary>
        /// The setter raises PropertyChanged so the bound menu refreshes. createMainMenu always
        /// swaps in a whole new list rather than editing the old one, because editing the list in
        /// place would raise no notification.
        /// </summary>
        private List<MenuItem> _MenuItems;
        public List<MenuItem> MenuItems { get => _MenuItems;
            set
            {
                _MenuItems = value;
                RaisePropertyChanged(() => MenuItems);
            }
        }

        #endregion

        #region Initialisation

        private static bool alreadyStarted = false;
        
        /// <summary>
        /// Events are subscribed before the menu is built, so a SyncDone raised from this point on
        /// rebuilds the menu. UserName is raised because the signed-in user's name is only known
        /// once the session exists.
        /// </summary>
        protected override void StartSafeAsync()
        {
            SubscribeToEvents();
            createMainMenu();

            RaisePropertyChanged(() => UserName);
        }

        /// <summary>
        /// Per-instance flag. The first appearance always navigates; later appearances navigate
        /// only when shared receipts are queued or an app link waits to be processed.
        /// </summary>
        private bool initialNavigationDone = false;

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            
            if (!CoreHelper.IsUserConnected())
                return;

            // For example, returning from a sub-screen with nothing queued and no pending link
            // exits here, so the user is not pushed back to the main view.
            if (initialNavigationDone && !sharedReceiptHandler.SharedReceiptsQueued && !appLinkHandler.HasAppLinkToProcess)
                return;

            // The permission check runs before navigating so that receipts the user may not add
            // are dropped, and the user is told, before any screen opens.
            checkReceiptSharingPermission();

            // Priority order: a Where of "settings" (set when the screen restarts) wins; otherwise
            // a pending app link is processed unless the session is a connect-as; otherwise the
            // main view opens. appLinkHandler.Process() is called only in the link branch.
            InvokeOnMainThread(() =>
            {
                if (Param != null && Param.Where == "settings")
                    NavigateToSettings.Execute();
                else if (!availableAccountService.IsConnectAs() && appLinkHandler.HasAppLinkToProcess)
                    handleLinkAsync(appLinkHandler.Process());
                else
                    base.NavigateToMainView();
            });

            // Set right after the navigation is scheduled, before the main-thread work runs, so a
            // later ViewAppeared already sees it as true.
            initialNavigationDone = true;
        }

        /// <summary>
        /// Queued shared receipts need the add-report permission. Without it the user is alerted
        /// and the queue is cleared, so the same receipts are not raised again on the next
        /// appearance.
        /// </summary>
        private void checkReceiptSharingPermission()
        {
            if (sharedReceiptHandler.SharedReceiptsQueued && !CoreHelper.Context.Me.CanAddOBSARIO)
            {
                UserDialogs.Instance.Alert(MobileStrings.SHARED_RECEIPT_MISSING_ADD_REPORT_PERMISSION_MESSAGE + "\n" + obsarioApp.PLEASE_CONTACT_YOUR_ADMINISTRATOR);
                sharedReceiptHandler.ClearSharedReceipts();
            }
        }

        /// <summary>
        /// Dispatches on the link's type string; any type not listed, including an empty one, opens
        /// the report list.
        /// </summary>
        async Task handleLinkAsync(IAppLink link)
        {
            switch (link.Type)
            {
                case "CardIssuingPaymentReceived":
                    await handleCardIssuingPaymentReceivedAsync(link);
                    break;
                case "CardIssuingIncreaseLimitRequested":
                    handleCardIssuingIncreaseLimitRequested();
                    break;
                case "CardIssuingPaymentRefused":
                    handleCardIssuingPaymentRefused(link);
                    break;
                default:
                    NavigateToReportList.Execute();
                    break;
            }
        }

        /// <summary>
        /// A user without the raise-limit permission gets no navigation at all from this link.
        /// </summary>
        private void handleCardIssuingIncreaseLimitRequested()
        {
            if (CoreHelper.Context.Me.CanRaiseLimitAmountCards)
            {
                NavigateToCardLimitsList.Execute();
            }
        }

        /// <summary>
        /// The JSON payload in link.Data is turned into a CardTransactionPaymentDetail and pushed
        /// into TempCache. Only the key returned by Push travels in the navigation parameter, so
        /// the target screen must read the detail back from TempCache.
        /// </summary>
        private async Task handleCardIssuingPaymentReceivedAsync(IAppLink link)
        {
            var paymentReceived = JsonConvert.DeserializeObject<PaymentReceivedPayloadData>(link.Data);
            
            var uniqueId = TempCache.Push(createTransactionCardPaymentDetail(paymentReceived));
            
            var nav = new PaymentReceivedViewModel.NavigationParameter
            {
                FromNotification = true,
                PaymentReceivedKey = uniqueId
            };
            await navigationService.NavigateAsync<PaymentReceivedViewModel, PaymentReceivedViewModel.NavigationParameter, PaymentReceivedViewModel.NavigationResult>(nav);
        }

        /// <summary>
        /// The payload's UniqueId is handed to the card transactions screen as
        /// CardTransactionUniqueID.
        /// </summary>
        private void handleCardIssuingPaymentRefused(IAppLink link)
        {
            var paymentRefused = JsonConvert.DeserializeObject<PaymentRefusedPayloadData>(link.Data);
            
            var nav = new MyCardTransactionsViewModel.NavigationParameter
            {
                CardTransactionUniqueID = paymentRefused.UniqueId
            };
            ShowViewModel<MyCardTransactionsViewModel, MyCardTransactionsViewModel.NavigationParameter>(nav);
        }

        /// <summary>
        /// Maps the payload's unique IDs to local numeric IDs; a currency or payment method that
        /// cannot be found becomes 0. First throws InvalidOperationException if the company has no
        /// axe whose SpecificCode is "PaymentMethod". A null CompanyID is read as 0.
        /// </summary>
        private CardTransactionPaymentDetail createTransactionCardPaymentDetail(PaymentReceivedPayloadData paymentReceived)
        {
            // For example, a currency unique ID matching a Devise with ID 978 gives 978, and an
            // unknown or null unique ID gives 0.
            Func<string, long> getCurrencyId = uniqueId => appManager.Devises.FirstOrDefault(d => d.UniqueID == uniqueId)?.ID ?? 0;

            var axe = axeManager.GetAxes(connectedUser.CompanyID.GetValueOrDefault()).First(a => a.SpecificCode == "PaymentMethod");
            var paymentMethods = axeManager.GetAxeValeurs<PaymentMethodModel>(axe.ID,new AxeValeurQueryOptions()
            {
                UserID = connectedUser.ID
            });
            
            return new CardTransactionPaymentDetail()
            {
                ValueDate = paymentReceived.ValueDate,
                OriginalAmount = paymentReceived.OriginalAmount,
                OriginalCurrencyId = getCurrencyId(paymentReceived.OriginalCurrencyUniqueId),
                MerchantInfo = paymentReceived.Merchant,
                PaymentMethodId = paymentMethods.FirstOrDefault(p => p.UniqueID == paymentReceived.PaymentMethodUniqueId)?.ID ?? 0,
                UniqueId = paymentReceived.UniqueId,
                Amount = paymentReceived.Amount,
                CurrencyId = getCurrencyId(paymentReceived.CurrencyUniqueId)
            };
        }

        /// <summary>
        /// Each sync handler is removed before it is added, so repeated calls leave exactly one
        /// subscription to each sync event.
        /// </summary>
        private void SubscribeToEvents()
        {
            var syncHandler = DC.Resolve<SyncHandler>();
            alreadyStarted = true;

            syncHandler.SyncDone -= MainViewModel_SyncDone;
            syncHandler.SyncDone += MainViewModel_SyncDone;

            syncHandler.LastSyncStateChange -= MainViewModel_SyncStateChange;
            syncHandler.LastSyncStateChange += MainViewModel_SyncStateChange;
            
            MainViewMessenger.PleaseRestart += MainViewMessenger_PleaseRestart;
            MainViewMessenger.GoToLogin += MainViewMessenger_GoToLogin;
            MainViewMessenger.GoToSettings += MainViewMessenger_GoToSettings;
            MainViewMessenger.ResetMainMenu += MainViewMessenger_ResetMainMenu;
        }

        /// <summary>
        /// Mirrors SubscribeToEvents. It runs before Close in both the restart and logout paths, so
        /// the closed instance stops reacting to sync and messenger events.
        /// </summary>
        private void unsubscribeFromEvents()
        {
            alreadyStarted = false;

            var syncHandler = DC.Resolve<SyncHandler>();
            syncHandler.SyncDone -= MainViewModel_SyncDone;
            syncHandler.LastSyncStateChange -= MainViewModel_SyncStateChange;
            
            MainViewMessenger.PleaseRestart -= MainViewMessenger_PleaseRestart;
            MainViewMessenger.GoToLogin -= MainViewMessenger_GoToLogin;
            MainViewMessenger.GoToSettings -= MainViewMessenger_GoToSettings;
            MainViewMessenger.ResetMainMenu -= MainViewMessenger_ResetMainMenu;
        }

        private void MainViewMessenger_ResetMainMenu(object sender, EventArgs e)
        {
            createMainMenu();
        }

        private void MainViewModel_SyncStateChange(object sender, EventArgs e)
        {
            RaisePropertyChanged(() => Syncing);
        }
        
        private void MainViewMessenger_GoToLogin(object sender, EventArgs e)
        {
            disconnect();
        }
        
        private void MainViewMessenger_GoToSettings(object sender, EventArgs e)
        {
            NavigateToSettings.Execute();
        }

        /// <summary>
        /// Runs the rebuild on a thread-pool task. RaiseAllPropertiesChanged then refreshes every
        /// binding, including LastSync, LastSyncIsOk and ConnectionState.
        /// </summary>
        private void MainViewModel_SyncDone(object sender, EventArgs e)
        {
            Task.Run(() =>
            {
                createMainMenu();
                RaiseAllPropertiesChanged();
            });
        }

        /// <summary>
        /// e.Who becomes Parameters.Where for the new instance. A value of "settings" makes that
        /// instance open settings on its first ViewAppeared.
        /// </summary>
        void MainViewMessenger_PleaseRestart(object sender, MainViewMessenger.PleaseRestartEventArgs e)
        {
            unsubscribeFromEvents();
            Close(this);
            ShowViewModel<MainViewModel, MainViewModel.Parameters>(new MainViewModel.Parameters() { Where = e.Who });
        }

        /// <summary>
        /// Items are added in a fixed order: permission-gated entries, vehicles, favourite trips,
        /// categories, the axes group, internal mail, settings and about. The list is built locally
        /// and assigned once at the end.
        /// </summary>
        private void createMainMenu()
        {
            var axeService = DC.Resolve<IAxeManager>();
            // Keeps axes of type "Dropdown" plus those whose SpecificCode is CostCenter,
            // PaymentMethod, Client or Project; these become children of the axes group.
            var axeReferentiels = axeService.GetAxes(DC.Resolve<ConnectedUser>().CompanyID.GetValueOrDefault()).Where(
                a =>
                    a.Type == "Dropdown" ||
                    a.SpecificCode == "CostCenter" ||
                    a.SpecificCode == "PaymentMethod" ||
                    a.SpecificCode == "Client" ||
                    a.SpecificCode == "Project"
                )
                .ToList();


            var appManager = DC.Resolve<IAppManager>();
            
            List<MenuItem> items = new List<MenuItem>();
                // The reports entry appears only for users allowed to add reports.
                if (CoreHelper.Context.Me.CanAddOBSARIO)
                
            {
                items.Add(new MenuItem
                {
                    Title = appManager.Translate("MY_REPORTS"),
                    Icon = "n2fi-expense-report",
                    Action = NavigateToReportList
                });
            }
            
            // Mission orders need the account feature switched on (null counts as off), the add
            // permission, and an "AdvancedCorporate" account type.
            if (CoreHelper.Context.Me.Account.MissionOrderActivated.GetValueOrDefault(false) &&
                CoreHelper.Context.Me.CanAddMissionOrder && CoreHelper.Context.Me.AccountType == "AdvancedCorporate")
            {
                // The account's plural name for mission orders replaces the {{custom}} placeholder
                // in MY_MENU. German culture capitalises its first letter, other cultures
                // lowercase it. If the translation is null, Replace removes the placeholder.
                var title = CoreHelper.Context.Me.Culture == "de" ? appManager.Translate("MY_MENU").Replace("{{custom}}", appManager.Translate(CoreHelper.Context.Me.Account.MissionOrderPluralNameTradCode)?.CapitalizeFirstLetter()) : appManager.Translate("MY_MENU").Replace("{{custom}}", appManager.Translate(CoreHelper.Context.Me.Account.MissionOrderPluralNameTradCode)?.ToLower());
                items.Add(new MenuItem
                {
                    Title = title,
                    Icon = "fal-rocket",
                    Action = NavigateToMissionOrderList
                });
            }

            // Approval needs either approval permission and a Corporate or AdvancedCorporate
            // account.
            if (CoreHelper.Context.Me.CanApprove || CoreHelper.Context.Me.CanApproveMissionOrder)
            {
                if (CoreHelper.Context.Me.AccountType == "AdvancedCorporate" || CoreHelper.Context.Me.AccountType == "Corporate")
                {
                    items.Add(new MenuItem
                    {
                        Title = appManager.Translate("APPROVAL"),
                        Icon = "fal-thumbs-up",
                        Action = NavigateToValidation
                    });
                }
            }
            
            // Card entries are hidden during a connect-as session. The limit-approval entry also
            // needs the raise-limit permission.
            if (!availableAccountService.IsConnectAs() && CoreHelper.Context.Me.CanRaiseLimitAmountCards)
            {
                items.Add(new MenuItem
                {
                    Title = appManager.Translate("ISSUED_CARD_LIMIT_INCREASE_APPROVAL_MENU"),
                    Icon = "fal-institution",
                    Action = NavigateToCardLimitsList
                });
            }

            // My cards needs an internal card as well as CanSeeMyCards; transactions need only
            // CanSeeMyCards.
            if (!availableAccountService.IsConnectAs() && CoreHelper.Context.Me.CanSeeMyCards && CoreHelper.Context.Me.HasInternalCard)
            {
                items.Add(new MenuItem
                {
                    Title = CoreHelper.MobileStrings("MY_OBSARIO_CARDS"),
                    Icon = "fal-credit-card-front",
                    Action = NavigateToMyCards
                });
            }
            
            if (!availableAccountService.IsConnectAs() && CoreHelper.Context.Me.CanSeeMyCards)
            {
                items.Add(new MenuItem
                {
                    Title = appManager.Translate("MY_TRANSACTIONS"),
                    Icon = "fal-exchange",
                    Action = NavigateToMyCardTransactions
                });
            }
            
            // Vehicles and favourite trips are added for every user.
            items.Add(new MenuItem
            {
                Title = appManager.Translate("MENU_SETTINGS_MY_VEHICLES"),
                Icon = "fal-car",
                Action = NavigateToVehicle
            });
            
            items.Add(new MenuItem
            {
                Title = appManager.Translate("FAVORITES_TRIPS"),
                Icon = "fal-map-signs",
                Action = NavigateToFavTrip
            });

            // Shown only when ResellerFacturationMode is null or empty. Navigable is false and the
            // action only shows an alert.
            if (string.IsNullOrEmpty(CoreHelper.Context.Me.Account.ResellerFacturationMode))
            {
                items.Add(new MenuItem
                {
						Title = appManager.Translate("EXPENSE_CATEGORY_TITLE_LIST"),
						Icon = "fal-th-large",
                    Navigable = false,
                    Action = NavigateToCategoryList
                });
            }

            //Axe Referentiels
            var menuReferentiels = new MenuItem {Title = appManager.Translate("MENU_SETTINGS_GROUP_AXES"), Icon = "fal-th-list"};
            var connectedUser = DC.Resolve<ConnectedUser>();

            // Each kept axe becomes a child item carrying its ID as the navigation parameter.
            // PaymentMethod and Client axes open their dedicated lists; every other axe opens the
            // generic axe list.
            foreach (var axeReferentiel in axeReferentiels)
            {
                var action = NavigateToAxe;
                if (axeReferentiel.SpecificCode == "PaymentMethod")
                    action = NavigateToPaymentMethod;
                else if (axeReferentiel.SpecificCode == "Client")
                    action = NavigateToClient;

                menuReferentiels.AddChilds(new MenuItem()
                {
                    Title = appManager.Translate(axeReferentiel.TradCode),
                    Icon = IconProvider.GetAxeIcon(axeReferentiel),
                    Action = action,
                    NavigationParameter = axeReferentiel.ID
                });
            }

            // The group is added only when at least one axe was kept, so an empty group never
            // shows.
            if (menuReferentiels.HasChilds)
            {
                items.Add(menuReferentiels);
            }

            // A null InternalMailActivated is treated as off.
            if (connectedUser.InternalMailActivated ?? false)
                items.Add(new MenuItem
                {
                    Title = appManager.Translate("INTERNAL_MAIL"),
                    Icon = "fal-message",
                    Action = NavigateToInternalMail
                });

            // Settings and about are always the last two entries.
            items.Add(new MenuItem
            {
                Title = appManager.Translate("SETTINGS"),
                Icon = "fal-gears",
                Action = NavigateToSettings
            });

            items.Add(new MenuItem()
            {
                Title = CoreHelper.MobileStrings("ABOUT"),
                Icon = "fal-question-circle",
                Action = NavigateToAbout
            });
            

            MenuItems = items;
        }

        #endregion
        
        #region Classes

        /// <summary>
        /// Carries the Where value used by ViewAppeared; only "settings" changes the navigation.
        /// </summary>
        public class Parameters
        {
            public string Where { get; set; }
        }


        /// <summary>
        /// A menu item enumerates its children, so a group can be bound as a collection. Children
        /// can only be added through AddChilds.
        /// </summary>
        public class MenuItem : IEnumerable<MenuItem>
        {
            public string Title { get; set; }
            public string Icon { get; set; }
            public IMvxCommand Action { get; set; }
            public object NavigationParameter { get; set; }
            /// <summary>
            /// Defaults to true; only the category entry sets it to false.
            /// </summary>
            public bool Navigable { get; set; } = true;
            readonly List<MenuItem> Childs = new List<MenuItem>();
            
            public IEnumerator<MenuItem> GetEnumerator()
            {
                return Childs.GetEnumerator();
            }
           
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void AddChilds(MenuItem child)
            {
                Childs.Add(child);
            }

            public bool HasChilds => Childs.Any();
        }
        
        #endregion

        /// <summary>
        /// Groups and items with no action do nothing. Non-axe items pass a null
        /// NavigationParameter, which their parameterless commands ignore.
        /// </summary>
        private void onMenuItemSelected(MainViewModel.MenuItem item)
        {
            if (item.HasChilds || item.Action == null)
                return;

            item.Action.Execute(item.NavigationParameter);
        }

        /// <summary>
        /// On OK, the logout is raised through the messenger rather than calling disconnect
        /// directly. This instance's GoToLogin handler then runs disconnect, and any other
        /// subscriber hears the same message.
        /// </summary>
        private void onDisconnect()
        {
            var appManager = DC.Resolve<IAppManager>();
            Acr.UserDialogs.UserDialogs.Instance.Confirm(new ConfirmConfig()
            {
						CancelText = appManager.Translate("CANCEL"),
						OkText = appManager.Translate("OK"),
						Message = CoreHelper.MobileStrings("LOGOUT_MESSAGE"),
                OnAction = (r) =>
                {
                    if (r)
                    {
                        MainViewMessenger.RaiseGoToLogin();
                    }
                }
            });
        }
        
        /// <summary>
        /// The message starts with the category admin text and a blank line. Users who can define
        /// settings then see NOT_IMPLEMENTED; other users see AXE_VALUE_ADD_DISABLED.
        /// </summary>
        private void onNotImplemented()
        {
            var applicationService = DC.Resolve<IAppManager>();
            var connectedUser = DC.Resolve<ConnectedUser>();
            var message = CoreHelper.MobileStrings("CATEGORY_ADMIN_MESSAGE") + "\n" + "\n";
            if (connectedUser.UserRole.CanDefineSettings)
                message += CoreHelper.MobileStrings("NOT_IMPLEMENTED");
            else
                message += applicationService.Translate("AXE_VALUE_ADD_DISABLED");

            Acr.UserDialogs.UserDialogs.Instance.Alert(new AlertConfig()
            {
						OkText = applicationService.Translate("OK"),
						Message = message
            });
        }

        /// <summary>
        /// The core session is disconnected first. The database connection is then released so the
        /// file is no longer in use when it is deleted. Finally events are unsubscribed, this view
        /// model closes and login opens.
        /// </summary>
        private void disconnect()
        {
            CoreHelper.DisconnectCore();

            #region Clear Cache

            IDbProvider dbProvider = DC.Resolve<IDbProvider>();
            dbProvider.ReleaseConnection();

            IFileSystemService fileService = DC.Resolve<IFileSystemService>();
            // The per-user database file is named from AppSettings.UserID; for example, UserID 42
            // gives "OBSARIO_42.db".
            if (fileService.FileExists("OBSARIO_" + AppSettings.UserID.ToString() + ".db", true))
                fileService.DeleteFile("OBSARIO_" + AppSettings.UserID.ToString() + ".db", true);

            #endregion

            unsubscribeFromEvents();
            Close(this);
            ShowViewModel<LoginViewModel>();

        }
    }
}
