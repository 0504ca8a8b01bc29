/*
 * Lists card limit increase requests, filtered by status and loaded from
 * IssuedCardLimitIncreaseApiClient when the view starts or a status filter changes. Each load
 * builds a query from the three status flags, maps the returned items into CardLimitsRequestItem
 * rows and replaces LimitIncreaseRequests. Selecting a row fetches the full request and opens
 * CardLimitsRequestApprovalViewModel. An Ok result from that view shows a success toast and
 * reloads the list. Loading and ShowNoNetworkView drive the screen state, and each load or
 * selection first checks connectivity.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.Exceptions;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Helpers.WebAppApiClient;
using obsario.Mobile.Core.ViewModels.Main;
using obsario.Provider;
using obsario.Resources;
using telveTor.MvvmCross.MvxPlugins.Connectivity;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
    public class CardLimitsListViewModel : BaseViewModel
    {
        #region Services

        [InjectField] private IAppManager          appManager;
        [InjectField] private In2fContext          context;
        [InjectField] private IssuedCardLimitIncreaseApiClient issuedCardLimitIncreaseApi;
        [InjectField] private IConnectivity        connectivity;
        [InjectField] private IUserDialogs         userDialogs;

        #endregion Services



        #region Public properties

        /// <summary>
        /// Starts true so the view shows its loading state before the first load finishes;
        /// loadElements clears it in its finally block.
        /// </summary>
        private bool loading = true;
        public bool Loading
        {
            get { return loading; }
            set
            {
                if (loading == value) return;
                loading = value;
                RaisePropertyChanged(() => Loading);
            }
        }

        private bool showNoNetworkView = false;
        public bool ShowNoNetworkView
        {
            set
            {
                if (showNoNetworkView == value) return;
                showNoNetworkView = value;
                RaisePropertyChanged(() => ShowNoNetworkView);
            }
            get { return showNoNetworkView; }
        }
        public bool ShowAccountBalance { get; } = false;


        private ObservableCollection<CardLimitsRequestItem> limitIncreaseRequests;
        public ObservableCollection<CardLimitsRequestItem> LimitIncreaseRequests
        {
            // The collection is replaced on each load rather than changed in place, so the setter
            // also raises HasLimitRequest, which is derived from it.
            set
            {
                limitIncreaseRequests = value ;
                RaisePropertyChanged(() => LimitIncreaseRequests);
                RaisePropertyChanged(() => HasLimitRequest);
            }
            get
            {
                return limitIncreaseRequests;
            }
        }

        /// <summary>
        /// A null collection counts as having no requests.
        /// </summary>
        public bool HasLimitRequest => LimitIncreaseRequests?.Any() == true;

        /// <summary>
        /// Waiting is the only filter on by default, so the first load asks only for waiting
        /// requests.
        /// </summary>
        private bool waitingStatusActive = true;
        public bool WaitingStatusActive
        {
            // Going through setStatusFilter means that changing any of the three flags triggers a
            // reload with the new query.
            set => setStatusFilter(ref waitingStatusActive, value, () => WaitingStatusActive);
            get => waitingStatusActive;
        }

        private bool validatedStatusActive = false;
        public bool ValidatedStatusActive
        {
            set => setStatusFilter(ref validatedStatusActive, value, () => ValidatedStatusActive);
            get => validatedStatusActive ;
        }

        private bool refusedStatusActive = false;
        public bool RefusedStatusActive
        {
            set => setStatusFilter(ref refusedStatusActive, value, () => RefusedStatusActive);
            get => refusedStatusActive ;
        }

        public string MyName => DC.Resolve<ConnectedUser>().DisplayName();

        public string CompanyName => ((MobileContext)context).Me.Company.Name;
        #endregion Public properties



        #region Commands
        public IMvxCommand AvatarClick => new MvxCommand(ShowViewModel<MyAccountViewModel>);
        /// <summary>
        /// Each read of this property builds a new command, and callers that use Execute(null) do
        /// not await the load.
        /// </summary>
        public IMvxCommand ReloadView => new MvxAsyncCommand(async () => await loadElements());
        /// <summary>
        /// The async handler runs inside a synchronous command, so the caller does not await it and
        /// its exceptions go to the global handler here.
        /// </summary>
        public virtual System.Windows.Input.ICommand RequestItemSelected => new MvxCommand<CardLimitsRequestItem>(async (requestItem) =>
        {
            try
            {
                await onRequestItemSelected(requestItem);
            }
            catch (Exception ex)
            {
                ex.HandleException(true);
            }
        });
        #endregion Commands


        #region state handling
        /// <summary>
        /// Used only before opening a request. It warns with a danger-coloured toast, while
        /// loadElements switches to the no-network view instead.
        /// </summary>
        private bool isConnected()
        {
            if (!connectivity.IsConnected)
            {
                UserDialogs.Instance.Toast(new ToastConfig(ErrorMessages.CommunicationFailure)
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorDanger),
                    Duration        = ToastConfig.DefaultDuration
                });
                return false;
            }

            return true;
        }

        private async Task onRequestItemSelected(CardLimitsRequestItem requestItem)
        {
            if (!isConnected())
            {
                return ;
            }

            // The progress dialog is disposed when the block ends. It covers the detail fetch and
            // the start of navigation, not the time spent in the approval view.
            using (userDialogs.Progress(
                       new ProgressDialogConfig()
                       {
                           Title = string.Empty,
                           AutoShow=true,
                           IsDeterministic = false
                       }))
            {
                var limitRequest =  await issuedCardLimitIncreaseApi.GetIncreaseLimitRequestAsync(requestItem.Id);

                var parameters = new CardLimitsRequestApprovalViewModel.NavigationParameter()
                {
                    RequestedLimits = limitRequest
                };
                ShowViewModelForResult<CardLimitsRequestApprovalViewModel, CardLimitsRequestApprovalViewModel.NavigationParameter, CardLimitsRequestApprovalViewModel.NavigationResult>(
                        parameters, this.onRequestApprovalResult);
            }
        }

        /// <summary>
        /// A null result or any result other than Ok leaves the list untouched. On Ok, the list
        /// reloads so the changed status of the request appears.
        /// </summary>
        private void onRequestApprovalResult(CardLimitsRequestApprovalViewModel.NavigationResult result)
        {
            if (result == null || result.Result != ViewModelResult.Ok)
            {
                return ;
            }

            RunOnView(() =>
            {
                UserDialogs.Instance.Toast(new ToastConfig(appManager.Translate("SAVE_DONE"))
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorSuccess),
                    Duration = ToastConfig.DefaultDuration
                });
            });

            ReloadView.Execute(null);
        }


        #endregion state handling

        public void Init()
        {
            Title = appManager.Translate("ISSUED_CARD_LIMIT_INCREASE_APPROVAL_MENU");
            Loading = true;
        }

        protected override void StartSafeAsync()
        {
            // Not awaited. loadElements catches its own errors and always clears Loading in
            // finally.
            loadElements();
        }

        /// <summary>
        /// When offline, it shows the no-network view and returns, and finally still clears
        /// Loading. Communication failures show the no-network view: a disposed object, an
        /// obsarioException with ErrCommError, or a WebException at the top or one level down.
        /// Other obsarioExceptions show their message in an alert, and anything else goes to the
        /// global handler. The filtered obsarioException clause must stay before the unfiltered
        /// one, or communication errors would turn into alerts.
        /// </summary>
        private async Task loadElements()
        {
            ShowNoNetworkView = false;
            Loading = true;
            try
            {
                if (!connectivity.IsConnected)
                {
                    ShowNoNetworkView = true;
                    return;
                }

                await getIncreaseLimitRequestsAsync();

                ShowNoNetworkView = false;
            }
            catch (ObjectDisposedException)
            {
                ShowNoNetworkView = true;
            }
            catch (obsarioException obsaRioEx) when (obsaRioEx.ErrorCode == obsarioErrorCode.ErrCommError)
            {
                ShowNoNetworkView = true;
            }
            catch (Exception ex) when (ex is WebException || ex.InnerException is WebException)
            {
                ShowNoNetworkView = true;
            }
            catch (obsarioException nsEx)
            {
                await userDialogs.AlertAsync(new AlertConfig
                {
                    Message = nsEx.Message,
                    OkText = appManager.Translate("OK"),
                    Title = appManager.Translate("ERROR")
                });
            }
            catch (Exception ex)
            {
                ex.HandleException(true);
            }
            finally
            {
                Loading = false;
            }
        }

        private async Task getIncreaseLimitRequestsAsync()
        {
            var requesOption = buildRequestOptionQuery();
            var increaseRequestItems = await issuedCardLimitIncreaseApi.GetIncreaseLimitRequestsAsync(requesOption);
            // Assigning through the property raises change notifications for both the list and
            // HasLimitRequest.
            LimitIncreaseRequests = new ObservableCollection<CardLimitsRequestItem> (increaseRequestItems.Select(mapCardLimitRequestToViewModel));
        }

        private CardLimitsRequestItem mapCardLimitRequestToViewModel(IssuedCardLimitIncreaseRequestItem cardLimitIncreaseRequest)
        {
            // The translation key comes from the upper-cased status, for example Waiting gives
            // LIMIT_INCREASE_REQUEST_WAITING, while the raw Status is kept on the row alongside
            // it.
            var formatStatus = appManager.Translate("LIMIT_INCREASE_REQUEST_"+cardLimitIncreaseRequest.Status.ToUpper());
            var item =  new CardLimitsRequestItem
            {
                Id = cardLimitIncreaseRequest.Id,
                CardHolderName = cardLimitIncreaseRequest.CardHolderName,
                CardHolderEmail = cardLimitIncreaseRequest.CardHolderEmail,
                Status = cardLimitIncreaseRequest.Status,
                StatusFormat= formatStatus,
                LastFour = cardLimitIncreaseRequest.NumberFormat,
                RequestDate = cardLimitIncreaseRequest.RequestDate.ToString( CoreHelper.Context.Me.DateFormat),
            };

            return item;
        }

        private IssuedCardLimitIncreaseRequestOptions buildRequestOptionQuery()
        {
            // Each active flag adds its status name. With all three flags off, an empty Statuses
            // list is sent.
            var statues = new List<string>();
            if (WaitingStatusActive)
            {
                statues.Add("Waiting");
            }
            if (ValidatedStatusActive)
            {
                statues.Add("Validated");
            }
            if (RefusedStatusActive)
            {
                statues.Add("Refused");
            }

            var requestOptions = new IssuedCardLimitIncreaseRequestOptions()
            {
                Statuses    = statues,
                SortKey     = "RequestDate",
                SortReverse = true
            };
            return requestOptions;
        }


        /// <summary>
        /// Takes the backing field by ref so all three filter properties share it. An unchanged
        /// value returns early, which avoids a duplicate reload; otherwise it stores the value,
        /// notifies, then reloads.
        /// </summary>
        private void setStatusFilter(ref bool memberStatus , bool value, Expression<Func<bool>> property)
        {
            if (memberStatus == value)
            {
                return ;
            }

            memberStatus = value ;
            this.RaisePropertyChanged(property);
            this.ReloadView.Execute(null);
        }
    }
}
