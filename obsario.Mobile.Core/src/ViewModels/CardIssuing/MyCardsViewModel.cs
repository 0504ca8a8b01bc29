/*
 * Drives the screen that lists the signed-in user's issued payment cards, with the selected card's
 * available balance, its limits and the actions on it. StartSafeAsync starts the load. After a
 * connectivity check, device verification (or an MFA screen when the device is not verified) and a
 * biometric check run before balances and then cards are fetched. Balances must arrive first
 * because selecting a card looks its balance up in them. PIN, card-number reveal, activation and
 * reconfiguration go through executeSecuredTaskAsync, which repeats the device and biometric
 * checks. The actions read CurrentCard at the moment they run, so the selected card is the shared
 * state they act on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ZendaNoFramework;
using ZendaNoFramework.Helpers;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.AuthMfa;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Mobile.Core.Services;
using obsario.Mobile.Core.ViewModels.Authentication;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Model;
using obsario.Model.Models;
using obsario.Provider;
using obsario.Resources;
using telveTor.MvvmCross.MvxPlugins.Connectivity;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
    /// <summary>
    /// View model bound to the cards screen. The fields marked InjectField are not set anywhere in
    /// this class, so they must be supplied before any member that uses them runs.
    /// </summary>
    public class MyCardsViewModel : BaseViewModel
    {
        #region Private Properties

        [InjectField] IAppManager appManager;
        [InjectField] In2fContext context;
        [InjectField] MyCardApiClient myCardApiClient;
        [InjectField] AdyenSecureHandler adyenSecureHandler;
        [InjectField] IConnectivity connectivity;
        [InjectField] AuthMfaHandler authMfaHandler;
        [InjectField] ConnectedUser connectedUser;
        [InjectField] IUserDialogs userDialogs;
        [InjectField] IClipboardService clipboardService;

        /// <summary>
        /// All three loading flags start true, so the view shows progress until the first load or
        /// limits fetch finishes and clears them.
        /// </summary>
        bool loading = true;
        bool loadingBalance = true;
        bool loadingLimits = true;
        bool showNoNetworkView;
        /// <summary>
        /// Always replaced as a whole collection through MyCards, never edited item by item here.
        /// </summary>
        ObservableCollection<MyCardItem> myCards;
        MyCardItem currentCard;
        string balanceAvailable;
        /// <summary>
        /// Filled by getBalanceAccountBalanceAsync and searched by the CurrentCard setter through
        /// BalanceAccountId. It keeps its previous value when a balance fetch fails.
        /// </summary>
        List<BalanceAccountBalanceSummary> accountBalances;
        bool showAccountBalance;

        #endregion

        #region IBaseViewModel Override

        /// <summary>
        /// Marks the screen as secured for the base view model.
        /// </summary>
        protected override bool Secured => true;

        #endregion

        /// <summary>
        /// ShowMainContent is derived from this flag, so the setter raises a change for both.
        /// </summary>
        public bool Loading
        {
            get { return loading; }
            set
            {
                if (loading == value)
                    return;
                loading = value;
                RaisePropertyChanged(() => Loading);
                // Without this notification the main content would stay hidden after loading ends,
                // because bindings only re-read ShowMainContent when told to.
                RaisePropertyChanged(() => ShowMainContent);
            }
        }

        public bool LoadingBalance
        {
            get { return loadingBalance; }
            set
            {
                if (loadingBalance == value) return;
                loadingBalance = value;
                RaisePropertyChanged(() => LoadingBalance);
            }
        }

        /// <summary>
        /// Set true on every failure path that looks like a connectivity problem, and cleared at
        /// the start of each load.
        /// </summary>
        public bool ShowNoNetworkView
        {
            get
            {
                return showNoNetworkView;
            }
            set
            {
                if (showNoNetworkView == value)
                    return;
                showNoNetworkView = value;
                RaisePropertyChanged(() => ShowNoNetworkView);
                RaisePropertyChanged(() => ShowMainContent);
            }
        }

        /// <summary>
        /// Example: Loading false and ShowNoNetworkView false gives true. If either one is true,
        /// the content is hidden.
        /// </summary>
        public bool ShowMainContent => !ShowNoNetworkView && !Loading;

        /// <summary>
        /// Assigning a non-empty collection selects its first card, which runs the CurrentCard
        /// setter's balance lookup and may start a limits fetch. An empty collection leaves the
        /// current selection as it was.
        /// </summary>
        public ObservableCollection<MyCardItem> MyCards
        {
            get { return myCards; }
            set
            {
                myCards = value;
                if (myCards.Any())
                {
                    CurrentCard = myCards.First();
                }
                RaisePropertyChanged(() => MyCards);
            }
        }

        /// <summary>
        /// Every assignment re-runs the balance lookup and the limits check, even if the same card
        /// is assigned again.
        /// </summary>
        public MyCardItem CurrentCard
        {
            get { return currentCard; }
            set
            {
                currentCard = value;
                // Id is 0 for the placeholder card set in Init, so no balance lookup runs before
                // real cards arrive. When no matching balance account is found, the balance is
                // cleared and hidden.
                if ((currentCard.Id > 0) && (AccountBalances != null))
                {
                    // Example: a card with BalanceAccountId 7 matches the summary whose Id is 7,
                    // and that summary's Balance is formatted with the card's currency symbol.
                    var accountBalance = AccountBalances.FirstOrDefault(x => x.Id == currentCard.BalanceAccountId);
                    if (accountBalance != null)
                    {
                        BalanceAvailable = context.FormatAmount(connectedUser, accountBalance.Balance, currentCard.CurrencySymbol);
                        ShowAccountBalance = true;
                    }
                    else
                    {
                        BalanceAvailable = "--";
                        ShowAccountBalance = false;
                    }
                }
                // The limits fetch is started without awaiting it, so the setter returns at once.
                // Limits are fetched at most once per card item, because setCardLimitsAsync
                // assigns a new Limits object even when the fetch returns null.
                if (currentCard.DisplayLimits && currentCard.Limits == null)
                {
                    setCardLimitsAsync(currentCard);
                }
                RaisePropertyChanged(() => CurrentCard);
            }
        }

        public bool LoadingLimits
        {
            get { return loadingLimits; }
            set
            {
                if (loadingLimits == value) return;
                loadingLimits = value;
                RaisePropertyChanged(() => LoadingLimits);
            }
        }

        /// <summary>
        /// Holds "--" while no balance is known.
        /// </summary>
        public string BalanceAvailable
        {
            get { return balanceAvailable; }
            set
            {
                balanceAvailable = value;
                RaisePropertyChanged(() => BalanceAvailable);
            }
        }

        public List<BalanceAccountBalanceSummary> AccountBalances
        {
            get { return accountBalances; }
            set
            {
                accountBalances = value;
                RaisePropertyChanged(() => AccountBalances);
            }
        }

        public bool ShowAccountBalance
        {
            get { return showAccountBalance; }
            set
            {
                showAccountBalance = value;
                RaisePropertyChanged(() => ShowAccountBalance);
            }
        }

        public string MyName => DC.Resolve<ConnectedUser>().DisplayName();

        /// <summary>
        /// Casts the injected context to MobileContext, so reading this throws InvalidCastException
        /// if another In2fContext type was injected.
        /// </summary>
        public string CompanyName => ((MobileContext)context).Me.Company.Name;

        /// <summary>
        /// Each command getter builds a new command instance every time it is read.
        /// </summary>
        public IMvxCommand AvatarClick
        {
            get
            {
                return new MvxCommand(ShowViewModel<MyAccountViewModel>);
            }
        }

        public IMvxCommand DisplayPin
        {
            get
            {
                // Reads currentCard when the command runs, not when it is created, so the PIN
                // shown is for the card selected at tap time.
                return new MvxCommand(() => onDisplayPinAsync(currentCard.Id, currentCard.ExternalId));
            }
        }

        public IMvxAsyncCommand ActivateCard
        {
            get
            {
                return new MvxAsyncCommand(onActivateCardAsync);
            }
        }

        public IMvxCommand SuspendCard
        {
            get
            {
                // showErrorsOfAsync wraps warnActionInProgress, which wraps onSuspendCardAsync.
                // This means errors from the lock check and from the suspension itself both end up
                // as alerts.
                return new MvxCommand(async () => await showErrorsOfAsync(() => warnActionInProgress(onSuspendCardAsync)));
            }
        }

        public IMvxCommand ReactivateCard
        {
            get
            {
                // Reactivation does its own lock check inside onReactivateCardAsync, after the
                // can-reactivate check, so it is not wrapped in warnActionInProgress.
                return new MvxCommand(async () => await showErrorsOfAsync(onReactivateCardAsync));
            }
        }

        public IMvxAsyncCommand ReconfigureAuthentication
        {
            get
            {
                // Reconfiguration goes through the same device and biometric gate as the other
                // sensitive actions.
                return new MvxAsyncCommand(async () => { await executeSecuredTaskAsync(reconfigureAuthenticationAsync); });
            }
        }

        public IMvxCommand IncreaseLimitsRequest
        {
            get
            {
                return new MvxCommand(onIncreaseLimitsRequestAsync);
            }
        }

        public IMvxCommand DisplayLastTransaction
        {
            get
            {
                return new MvxCommand(onDisplayLastTransaction);
            }
        }

        public IMvxCommand ReloadView
        {
            get
            {
                // Re-runs the whole load path, including device verification and the biometric
                // prompt.
                return new MvxCommand(async () => { await getMyIssuedCardsAsync(); });
            }
        }

        #region Initialization

        /// <summary>
        /// Uses an empty placeholder card so bindings on CurrentCard have an object before real
        /// cards load. Its Id of 0 keeps the balance lookup from running.
        /// </summary>
        public void Init()
        {
            Title = appManager.Translate("MY_CARDS");
            MyCards = new ObservableCollection<MyCardItem>();
            CurrentCard = new MyCardItem();
            Loading = true;
            LoadingBalance = true;
            BalanceAvailable = "--";
        }

        protected override void StartSafeAsync()
        {
            // Not awaited. getMyIssuedCardsAsync catches its own exceptions, and every path
            // through it clears Loading in its finally block.
            getMyIssuedCardsAsync();
        }

        #endregion

        #region Private Methods

        async Task getMyIssuedCardsAsync()
        {
            ShowNoNetworkView = false;
            Loading = true;
            try
            {
                // When offline, the no-network view is shown and no call is made, and the finally
                // block still clears Loading.
                if (!connectivity.IsConnected)
                {
                    ShowNoNetworkView = true;
                    return;
                }

                if (await isDeviceVerifiedAsync())
                {
                    // With a verified device, cards load directly and the MFA route is skipped.
                    await displayMyIssuedCards();
                    return;
                }

                // With an unverified device, the MFA screen is shown, and handleMfaResult
                // continues the load from its result.
                await handleDeviceNotVerifiedAsync();
            }
            catch (ObjectDisposedException)
            {
                // ObjectDisposedException, CommunicationFailure errors and WebException (direct or
                // wrapped one level deep) all switch to the no-network view. These filtered
                // catches must stay above the general obsarioException catch, because the first
                // matching catch wins.
                ShowNoNetworkView = true;
            }
            catch (obsarioException e) when (e.ErrorCode == obsarioErrorCode.CommunicationFailure)
            {
                ShowNoNetworkView = true;
            }
            catch (Exception e) when (e is WebException || e.InnerException is WebException)
            {
                ShowNoNetworkView = true;
            }
            catch (obsarioException exception)
            {
                // Any other obsarioException is shown as an error alert carrying its own message.
                await userDialogs.AlertAsync(new AlertConfig
                {
                    Message = exception.Message,
                    OkText = appManager.Translate("OK"),
                    Title = appManager.Translate("ERROR")
                });
            }
            catch (Exception exception)
            {
                // Exceptions that match no earlier catch go to CoreHelper.HandleException.
                CoreHelper.HandleException(exception);
            }
            finally
            {
                // Clears the spinner on every exit, including the offline return and the MFA
                // route. handleMfaResult sets Loading back to true when a result comes in.
                Loading = false;
            }
        }

        async Task handleDeviceNotVerifiedAsync()
        {
            // Passes a default navigation parameter. The callback receives the MFA screen's
            // result.
            await ShowViewModelForResult<MfaAuthenticationViewModel, MfaAuthenticationViewModel.NavigationParameter, MfaAuthenticationViewModel.NavigationResult>(
                default, async (result) => { await handleMfaResult(result); });
        }

        async Task handleMfaResult(MfaAuthenticationViewModel.NavigationResult result)
        {
            Loading = true;
            // A non-Ok MFA result leaves this screen for the main view instead of loading cards.
            if (result.Result != ViewModelResult.Ok)
            {
                NavigateToMainView();
                return;
            }
            // Waits 250 ms, then loads the cards in a continuation of that delay.
            await Task.Delay(250).ContinueWith(async t => await displayMyIssuedCards());
        }

        async Task displayMyIssuedCards()
        {
            try
            {
                // A cancelled or failed biometric check stops the load with no cards fetched, and
                // the finally block still clears Loading.
                if (!await isBiometricAuthenticationSuccessfulAsync())
                {
                    return;
                }

                // Balances are fetched before cards so that, when MyCards selects the first card,
                // the CurrentCard setter already has AccountBalances to search.
                await getBalanceAccountBalanceAsync();
                var issuedCards = await myCardApiClient.GetMyIssuedCardsAsync();
                // Each card is mapped to its own item with its own RevealPan command, then the
                // whole collection is replaced.
                MyCards = new ObservableCollection<MyCardItem>(issuedCards.Select(mapIssuedCardToViewModel).ToList());
                ShowNoNetworkView = false;
            }
            finally
            {
                Loading = false;
            }
        }

        async Task<bool> isDeviceVerifiedAsync()
        {
            var result = await authMfaHandler.IsMobileVerifiedAsync();
            // Only IsSuccess is used. Any other result counts as not verified and leads to the MFA
            // screen.
            return result.IsSuccess;
        }

        /// <summary>
        /// Has three outcomes. Success returns true. A cancelled prompt returns false with no
        /// message. A failure shows its ErrorMessage through CoreHelper.MobileStrings, then returns
        /// false.
        /// </summary>
        async Task<bool> isBiometricAuthenticationSuccessfulAsync()
        {
            var result = await authMfaHandler.BioMetricAuthenticationAsync(connectedUser.ID);
            if (!result.IsCancelled && !result.IsFailure) return true;

            if (result.IsFailure)
            {
                await userDialogs.AlertAsync(CoreHelper.MobileStrings(result.ErrorMessage));
            }

            return false;
        }

        /// <summary>
        /// Builds the list item from the server card. TypeFormat uses a translation key built from
        /// the upper-cased type, so "Physical" looks up "CARD_TYPE_PHYSICAL".
        /// </summary>
        MyCardItem mapIssuedCardToViewModel(IssuedCardListDetail issuedCard)
        {
            return new MyCardItem
            {
                Id = issuedCard.Id,
                ExternalId = issuedCard.PaymentInstrumentId,
                BalanceAccountId = issuedCard.BalanceAccountId,
                Type = issuedCard.Type,
                TypeFormat = appManager.Translate("CARD_TYPE_" + issuedCard.Type.ToUpper()),
                Status = issuedCard.Status,
                LastFour = issuedCard.NumberFormat,
                CurrencySymbol = issuedCard.CurrencySymbol,
                RevealPan = new MvxAsyncCommand(async () =>
                        {
                            // Returns false at once if the selected card is already revealed.
                            // Otherwise it returns whether the reveal succeeded, so going offline
                            // or failing authentication also yields false. It checks CurrentCard
                            // but passes this item's own ids.
                            if (CurrentCard.HasRevealPan)
                                return false;

                            await onRevealPanAsync(issuedCard.Id, issuedCard.PaymentInstrumentId);
                            return CurrentCard.HasRevealPan;
                        }),
                CopyPan = new MvxCommand(onCopyPan),
                AllowInternet = issuedCard.AllowInternet,
                Has3DSecureAlert = issuedCard.Has3DSecureAlert,
                AuthenticationConfigured = issuedCard.AuthenticationConfigured,
                AllowChangeLimit = issuedCard.AllowChangeLimit,
            };
        }

        /// <summary>
        /// Resets the balance to "--" before fetching. The catches stop fetch errors they match
        /// from ending the card load, and other exceptions propagate to the caller.
        /// </summary>
        async Task getBalanceAccountBalanceAsync()
        {
            LoadingBalance = true;
            BalanceAvailable = "--";
            try
            {
                AccountBalances = await myCardApiClient.GetBalanceAccountBalanceAsync();
            }
            catch (ObjectDisposedException)
            {
                // The connectivity-type catches mirror the ones in getMyIssuedCardsAsync, and
                // their order against the general obsarioException catch matters in the same way.
                ShowNoNetworkView = true;
            }
            catch (obsarioException e) when (e.ErrorCode == obsarioErrorCode.CommunicationFailure)
            {
                ShowNoNetworkView = true;
            }
            catch (Exception e) when (e is WebException || e.InnerException is WebException)
            {
                ShowNoNetworkView = true;
            }
            catch (obsarioException exception)
            {
                await userDialogs.AlertAsync(new AlertConfig
                {
                    Message = exception.Message,
                    OkText = appManager.Translate("OK"),
                    Title = appManager.Translate("ERROR")
                });
            }
            catch (HttpRequestException)
            {
                // An HttpRequestException that has no inner WebException hides the balance without
                // any alert.
                ShowAccountBalance = false;
            }
            finally
            {
                // Cleared on every path, including when an exception propagates to the caller.
                LoadingBalance = false;
            }
        }

        async Task onDisplayPinAsync(int issuingCardId, string paymentInstrumentId)
        {
            if (!isConnected())
                return;

            // The progress dialog stays up for the whole secured task, including any MFA
            // navigation and biometric prompt, and is dismissed when the using block ends.
            using (userDialogs.Progress(new ProgressDialogConfig { Title = string.Empty, AutoShow = true, IsDeterministic = false }))
            {
                await executeSecuredTaskAsync(async () => await displayPinAsync(issuingCardId, paymentInstrumentId));
            }
        }

        async Task displayPinAsync(int issuingCardId, string paymentInstrumentId)
        {
            var pin = await adyenSecureHandler.RevealPinAsync(issuingCardId, paymentInstrumentId);
            // The revealed PIN replaces the {{pin}} placeholder in the translated message and is
            // shown only in this alert.
            await userDialogs.AlertAsync(new AlertConfig
            {
                Message = appManager.Translate("DISPLAY_CARD_PIN_MESSAGE").Replace("{{pin}}", pin),
                OkText = appManager.Translate("OK")
            });
        }

        async Task onRevealPanAsync(int issuingCardId, string paymentInstrumentId)
        {
            if (!isConnected())
                return;

            // Same pattern as the PIN display: connectivity check, progress dialog, then the
            // secured reveal.
            using (userDialogs.Progress(new ProgressDialogConfig { Title = string.Empty, AutoShow = true, IsDeterministic = false }))
            {
                await executeSecuredTaskAsync(async () => await revealPanAsync(issuingCardId, paymentInstrumentId));
            }
        }

        async Task revealPanAsync(int issuingCardId, string paymentInstrumentId)
        {
            // The card is captured before the await, so the reveal is stored on the card that was
            // selected when the request began.
            var card = CurrentCard;
            var reveal = await adyenSecureHandler.RevealPanAsync(issuingCardId, paymentInstrumentId);
            card.CardReveal = reveal;
            CurrentCard.HasRevealPan = true;
        }

        void onCopyPan()
        {
            // Copying does nothing until the number has been revealed for the selected card.
            if (CurrentCard.CardReveal == null)
                return;

            clipboardService.SetText(CurrentCard.CardReveal.Pan);

            UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("COPY_DONE"))
            {
                BackgroundColor = System.Drawing.Color.FromArgb(CoreHelper.FromHex(CoreHelper.ColorSuccess).ToArgb()),
                Duration = ToastConfig.DefaultDuration
            });
        }

        /// <summary>
        /// Runs a card action and shows its errors as the cards load shows them.
        /// </summary>
        async Task showErrorsOfAsync(Func<Task> action)
        {
            try
            {
                // An obsarioException of any kind, including a communication failure, becomes an
                // error alert. Other exceptions go to HandleException, and nothing here switches
                // to the no-network view.
                await action();
            }
            catch (obsarioException exception)
            {
                await userDialogs.AlertAsync(new AlertConfig
                {
                    Message = exception.Message,
                    OkText = appManager.Translate("OK"),
                    Title = appManager.Translate("ERROR")
                });
            }
            catch (Exception exception)
            {
                CoreHelper.HandleException(exception);
            }
        }

        /// <summary>
        /// Re-reads the card from the server before acting, so a lock set elsewhere is seen. A
        /// locked card gets the in-progress warning and the action is skipped.
        /// </summary>
        async Task warnActionInProgress(Func<Task> action)
        {
            if (!isConnected())
                return;

            var issuedCard = await myCardApiClient.GetMyCardAsync(CurrentCard.Id);
            if (issuedCard.IsLocked)
            {
                displayActionInProgressAlert();
                return;
            }
            await action.Invoke();
        }

        async Task onActivateCardAsync()
        {
            // Activation runs only after the device and biometric checks pass.
            await executeSecuredTaskAsync(async () => await activateCardAsync());
        }

        async Task activateCardAsync()
        {
            var param = new MyCardActivateViewModel.NavigationParameter { CurrentCard = CurrentCard };
            // Any type other than exactly "Physical" goes straight to the authentication setup
            // screen. A physical card first needs a confirmation and the four-number check.
            if (CurrentCard.Type != "Physical")
            {
                ShowViewModelForResult<MyCardActivateAuthViewModel, MyCardActivateViewModel.NavigationParameter, MyCardActivateViewModel.NavigationResult>(param, onActivateSaveResult);
            }
            else
            {
                var confirm = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
                {
                    CancelText = appManager.Translate("NO"),
                    OkText = appManager.Translate("YES"),
                    Message = appManager.Translate("CONFIRM_CARD_ACTIVATE_MESSAGE")
                });
                if (!confirm)
                    return;
                ShowViewModelForResult<MyCardActivatePhysicalViewModel, MyCardActivateViewModel.NavigationParameter, MyCardActivateViewModel.NavigationResult>(param, onCheckFourNumbersResult);
            }
        }

        /// <summary>
        /// Result of the four-number check. A null or non-Ok result ends activation with nothing
        /// changed.
        /// </summary>
        void onCheckFourNumbersResult(MyCardActivateViewModel.NavigationResult result)
        {
            if (result == null || result.Result != ViewModelResult.Ok)
            {
                return;
            }

            // Cards that can be configured during activation continue to the authentication setup
            // screen, whose result also goes through onActivateSaveResult. Other cards are marked
            // Activated locally and their number is refreshed.
            if (CurrentCard.CanBeConfiguredWithActivation)
            {
                var param = new MyCardActivateViewModel.NavigationParameter { CurrentCard = CurrentCard };
                ShowViewModelForResult<MyCardActivateAuthViewModel, MyCardActivateViewModel.NavigationParameter, MyCardActivateViewModel.NavigationResult>(param, onActivateSaveResult);
            }
            else
            {
                CurrentCard.Status = "Activated";
                updateLastFourAsync();
            }
        }

        /// <summary>
        /// Shared by first activation and reconfiguration. It sets the status to Activated locally
        /// on any Ok result and shows the toast through RunOnView.
        /// </summary>
        void onActivateSaveResult(MyCardActivateViewModel.NavigationResult result)
        {
            if (result == null || result.Result != ViewModelResult.Ok)
            {
                return;
            }

            CurrentCard.Status = "Activated";

            RunOnView(() => UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("SAVE_DONE"))
            {
                BackgroundColor = System.Drawing.Color.FromArgb(CoreHelper.FromHex(CoreHelper.ColorSuccess).ToArgb()),
                Duration = ToastConfig.DefaultDuration
            }));

            // Example: reconfiguring a physical card shows the toast but does not refresh the
            // number. A first activation of a physical card does refresh it.
            if (CurrentCard.Type != "Physical" || result.IsReconfiguration)
            {
                return;
            }
            updateLastFourAsync();
        }

        /// <summary>
        /// Replaces the displayed number with the server's NumberFormat for the selected card.
        /// </summary>
        async Task updateLastFourAsync()
        {
            var issuedCard = await myCardApiClient.GetMyCardAsync(CurrentCard.Id);
            CurrentCard.LastFour = issuedCard.NumberFormat;
        }

        async Task onSuspendCardAsync()
        {
            if (!isConnected())
                return;

            var confirm = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
            {
                CancelText = appManager.Translate("NO"),
                OkText = appManager.Translate("YES"),
                Message = appManager.Translate("COMFIRM_SUSPEND_CARD").Replace("{{number}}", CurrentCard.LastFour)
            });
            if (confirm)
            {
                using (userDialogs.Progress(new ProgressDialogConfig { Title = string.Empty, AutoShow = true, IsDeterministic = false }))
                {
                    // A failed result is turned into an obsarioException so showErrorsOfAsync
                    // shows it as an alert. The using block dismisses the progress dialog even
                    // when it throws.
                    var result = await myCardApiClient.SuspendCardAsync(CurrentCard.Id);
                    if (!result.IsSuccess)
                        throw new obsarioException(result.Error);
                    // The status changes locally only after the server reports success, and no
                    // reload follows.
                    CurrentCard.Status = "Suspended";
                }
            }
        }

        async Task onReactivateCardAsync()
        {
            if (!isConnected())
                return;
            // Re-reads the card so the reactivation checks use server state, not the cached list
            // item.
            var issuedCard = await myCardApiClient.GetMyCardAsync(CurrentCard.Id);
            if (!issuedCard.CanReactivate)
            {
                // If StatusModifiedByName is non-empty, the message that names who changed the
                // status is used and {{admin}} is filled with that name. Otherwise the variant
                // without the admin name is used.
                var message = !string.IsNullOrEmpty(issuedCard.StatusModifiedByName) ? "COMFIRM_CAN_NOT_REACTIVATE_MY_CARD" : "COMFIRM_CAN_NOT_REACTIVATE_MY_CARD_WITHOUT_ADMIN";

                UserDialogs.Instance.Alert(new AlertConfig
                {
                    Message = appManager.Translate(message).Replace("{{number}}", CurrentCard.LastFour).Replace("{{admin}}", issuedCard.StatusModifiedByName),
                    OkText = appManager.Translate("OK")
                });
                return;
            }
            // The lock check comes after the can-reactivate check, so a card that cannot be
            // reactivated gets that message even if it is also locked.
            if (issuedCard.IsLocked)
            {
                displayActionInProgressAlert();
                return;
            }
            var confirm = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
            {
                CancelText = appManager.Translate("NO"),
                OkText = appManager.Translate("YES"),
                Message = appManager.Translate("COMFIRM_REACTIVATE_MY_CARD").Replace("{{number}}", CurrentCard.LastFour)
            });
            if (confirm)
            {
                using (userDialogs.Progress(new ProgressDialogConfig { Title = string.Empty, AutoShow = true, IsDeterministic = false }))
                {
                    var result = await myCardApiClient.ReactivateCardAsync(CurrentCard.Id);
                    if (!result.IsSuccess)
                        throw new obsarioException(result.Error);
                    CurrentCard.Status = "Activated";
                }
            }
        }

        /// <summary>
        /// On the failure path it shows a CommunicationFailure toast and returns false, so callers
        /// only need to return.
        /// </summary>
        bool isConnected()
        {
            if (connectivity.IsConnected) return true;
            UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.CommunicationFailure)
            {
                BackgroundColor = System.Drawing.Color.FromArgb(CoreHelper.FromHex(CoreHelper.ColorDanger).ToArgb()),
                Duration = ToastConfig.DefaultDuration
            });
            return false;
        }

        void displayActionInProgressAlert()
        {
            UserDialogs.Instance.Alert(new AlertConfig
            {
                Message = appManager.Translate("CARD_ACTION_IN_PROGRESS"),
                OkText = appManager.Translate("OK"),
                Title = appManager.Translate("WARNING")
            });
        }

        /// <summary>
        /// The function runs only after biometric success. On an unverified device that check
        /// happens after an Ok MFA result, inside the navigation callback, and the method returns
        /// right after navigating. On a verified device the biometric check runs directly.
        /// </summary>
        async Task executeSecuredTaskAsync(Func<Task> function)
        {
            if (!await isDeviceVerifiedAsync())
            {
                await ShowViewModelForResult<MfaAuthenticationViewModel, MfaAuthenticationViewModel.NavigationParameter, MfaAuthenticationViewModel.NavigationResult>(
                    default, async (result) =>
                    {
                        var isSuccess = result.Result == ViewModelResult.Ok;
                        if (isSuccess)
                            isSuccess = await isBiometricAuthenticationSuccessfulAsync();
                        if (isSuccess)
                            await function.Invoke();
                    });
                return;
            }

            if (!await isBiometricAuthenticationSuccessfulAsync())
            {
                return;
            }
            await function.Invoke();
        }

        async Task reconfigureAuthenticationAsync()
        {
            // IsReconfiguration tells onActivateSaveResult not to refresh the card number
            // afterwards.
            var param = new MyCardActivateViewModel.NavigationParameter { CurrentCard = CurrentCard, IsReconfiguration = true };
            await ShowViewModelForResult<MyCardActivateAuthViewModel, MyCardActivateViewModel.NavigationParameter, MyCardActivateViewModel.NavigationResult>(param, onActivateSaveResult);
        }

        /// <summary>
        /// Fetches fresh limits from the server instead of using the cached CurrentCard.Limits, and
        /// passes them with the card's id and type to the request screen.
        /// </summary>
        async void onIncreaseLimitsRequestAsync()
        {
            if (!isConnected())
                return;

            IssuedCardLimitsModel myCardLimits;
            using (userDialogs.Progress(new ProgressDialogConfig { Title = string.Empty, AutoShow = true, IsDeterministic = false }))
            {
                myCardLimits = await myCardApiClient.GetMyCardLimitsAsync(CurrentCard.Id);
            }

            var param = new MyCardIncreaseLimitsViewModel.NavigationParameter { CurrentCardId = CurrentCard.Id, CurrentCardType = CurrentCard.Type, CurrentLimits = myCardLimits };
            ShowViewModelForResult<MyCardIncreaseLimitsViewModel, MyCardIncreaseLimitsViewModel.NavigationParameter, MyCardIncreaseLimitsViewModel.NavigationResult>(param, onIncreaseLimitsSaveResult);
        }

        /// <summary>
        /// Only confirms the sent request with a toast. The card's cached limits are left as they
        /// are.
        /// </summary>
        void onIncreaseLimitsSaveResult(MyCardIncreaseLimitsViewModel.NavigationResult result)
        {
            if (result == null || result.Result != ViewModelResult.Ok)
            {
                return;
            }

            RunOnView(() => UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("SEND_REQUEST_DONE"))
            {
                BackgroundColor = System.Drawing.Color.FromArgb(CoreHelper.FromHex(CoreHelper.ColorSuccess).ToArgb()),
                Duration = ToastConfig.DefaultDuration
            }));
        }

        /// <summary>
        /// Wraps the fetch result even when it is null, then raises CurrentCard so bindings re-read
        /// the new Limits.
        /// </summary>
        async Task setCardLimitsAsync(MyCardItem card)
        {
            var limitsResult = await getMyIssuedCardLimitsAsync(card);
            card.Limits = new MyCardLimitsViewModel(limitsResult);
            await RaisePropertyChanged(() => CurrentCard);
        }

        async Task<IssuedCardLimitsModel> getMyIssuedCardLimitsAsync(MyCardItem card)
        {
            // When offline, it shows the no-network view and returns null without toggling
            // LoadingLimits.
            if (!connectivity.IsConnected)
            {
                ShowNoNetworkView = true;
                return null;
            }
            LoadingLimits = true;
            try
            {
                return await myCardApiClient.GetMyCardLimitsAsync(card.Id);
            }
            catch (Exception e)
            {
                // Any failure is logged and passed to HandleException, and null is returned after
                // LoadingLimits is cleared.
                LogSelf();
                CoreHelper.HandleException(e);
            }
            finally
            {
                LoadingLimits = false;
            }

            return null;
        }

        void onDisplayLastTransaction()
        {
            // Needs loaded limits with at least one entry, otherwise the command does nothing.
            if (CurrentCard.Limits == null || CurrentCard.Limits.LimitList.Count == 0)
            {
                return;
            }

            var result = new StringBuilder();
            // If either the date or the amount is missing, the message is only the no-transaction
            // text.
            if (!CurrentCard.Limits.LastTransactionDate.HasValue || !CurrentCard.Limits.LastTransactionAmount.HasValue)
            {
                result.Append(appManager.Translate("NO_CARD_TRANSACTION"));
            }
            else
            {
                // The date uses the format whose ID matches the user's DateFormatID. First throws
                // InvalidOperationException if no format matches.
                var lastTransactionDate = CurrentCard.Limits.LastTransactionDate.Value.ToString(appManager.DateFormats.First(df => df.ID == connectedUser.DateFormatID).Format);
                result.Append($"{appManager.Translate("CARD_LAST_TRANSACTION")} : {lastTransactionDate}");
                result.AppendLine();

                // A null label becomes empty and its line is left out, so the message is either
                // two lines (date and amount) or three lines (date, label and amount).
                var lastTransactionLabel = CurrentCard.Limits.LastTransactionLabel ?? string.Empty;
                if (!string.IsNullOrEmpty(lastTransactionLabel))
                {
                    result.Append(lastTransactionLabel);
                    result.AppendLine();
                }
                var lastTransactionAmount = context.FormatAmount(connectedUser, CurrentCard.Limits.LastTransactionAmount, CurrentCard.Limits.LastTransactionCurrencySymbol);
                result.Append(lastTransactionAmount);
            }

            UserDialogs.Instance.Alert(new AlertConfig
            {
                Message = result.ToString(),
                OkText = appManager.Translate("OK")
            });
        }

        #endregion
    }
}
