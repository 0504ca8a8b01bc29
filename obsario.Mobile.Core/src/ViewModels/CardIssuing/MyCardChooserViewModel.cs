/*
 * Lists the user's issued cards so that one can be picked and returned to the caller. On start it
 * loads payment methods from the "PaymentMethod" axe of the user's company. It then fetches the
 * issued card details and maps each one to a MyCardItem with a translated type and payment method
 * name. The mapped list is cached, and every change to FilterQuery refilters it into a new MyCards
 * collection and updates ShowNoResult. Selecting a card returns Ok with its Id, and clearing
 * returns Ok with CardID 0. Payment methods must be loaded before mapping, because mapping looks
 * cards up in them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using ZendaNoFramework;
using MvvmCross.Commands;
using obsario.common.Helpers;
using obsario.Mobile.Core.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Manager;
using obsario.Provider;
using obsario.Resources;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
    /// <summary>
    /// Card chooser view model.
    /// </summary>
    public class MyCardChooserViewModel : BaseViewModel<MyCardChooserViewModel.NavigationParameter, MyCardChooserViewModel.NavigationResult>
    {
        #region Navigation parameters

        /// <summary>
        /// Lets the caller request the extra entry bound to ClearSelection.
        /// </summary>
        public class NavigationParameter
        {
            public bool ShowEmptyItem { get; set; }
        }

        #endregion

        #region Navigation results

        public class NavigationResult
        {
            /// <summary>
            /// Holds the chosen card's Id, or 0 when the selection was cleared.
            /// </summary>
            public int? CardID { get; set; }

            public ViewModelResult Result { get; set; }
        }

        #endregion

        #region Injected fields

        [InjectField]
        private ConnectedUser _connectedUser;
        [InjectField]
        private IAppManager _appManager;
        [InjectField]
        private IMyCardManager _myCardManager;
        [InjectField]
        private IAxeManager _axeManager;

        #endregion

        #region Properties

        /// <summary>
        /// Each read creates a new command instance.
        /// </summary>
        public virtual MvxCommand<MyCardItem> IssuedCardSelected => new MvxCommand<MyCardItem>(item => onIssuedCardSelected(item));
        public virtual MvxCommand ClearSelection => new MvxCommand(() => clearSelection());

        private void clearSelection()
        {
            // A cleared selection is reported as Ok with CardID 0 rather than null.
            NavigationResult result = new() { Result = ViewModelResult.Ok, CardID = 0 };
            ReturnResult(result);
        }

        private void onIssuedCardSelected(MyCardItem item)
        {
            NavigationResult result = new() { Result = ViewModelResult.Ok, CardID = item.Id };
            ReturnResult(result);
        }

        /// <summary>
        /// Starts true and is set to false in loadMyCardsAsync's finally block, whether loading
        /// succeeded or failed.
        /// </summary>
        private bool loading = true;
        public bool Loading
        {
            get { return loading; }
            set
            {
                if (loading == value)
                {
                    return;
                }

                loading = value;
                RaisePropertyChanged(() => Loading);
            }
        }

        /// <summary>
        /// Set by refreshNoResult: true only when MyCards exists and is empty.
        /// </summary>
        private bool showNoResult;
        public bool ShowNoResult
        {
            get { return showNoResult; }
            set
            {
                if (showNoResult == value)
                {
                    return;
                }

                showNoResult = value;

                RaisePropertyChanged(() => ShowNoResult);
            }
        }

        private bool showEmptyItem;
        public bool ShowEmptyItem
        {
            get { return showEmptyItem; }
            set
            {
                if (showEmptyItem == value)
                {
                    return;
                }

                showEmptyItem = value;

                RaisePropertyChanged(() => ShowEmptyItem);
            }
        }

        #endregion

        #region Filtering

        /// <summary>
        /// Starts empty, so the first filter pass keeps every card.
        /// </summary>
        private string filterQuery = string.Empty;
        public string FilterQuery
        {
            get { return filterQuery; }
            set
            {
                if (filterQuery == value)
                {
                    return;
                }

                filterQuery = value;
                // Refilters before notifying, so MyCards is already updated when FilterQuery's
                // change is raised.
                filterQueryChanged();

                RaisePropertyChanged(() => FilterQuery);
            }
        }

        /// <summary>
        /// Replaced by a new collection on every filter pass instead of being edited in place.
        /// </summary>
        private ObservableCollection<MyCardItem> myCards;
        public ObservableCollection<MyCardItem> MyCards
        {
            get { return myCards; }
            set
            {
                if (myCards == value)
                {
                    return;
                }

                myCards = value;

                RaisePropertyChanged(() => MyCards);
            }
        }

        #endregion

        #region Filtering

        protected override void StartSafeAsync()
        {
            // Copies the flag before loading, so the empty entry's visibility is settled when the
            // list appears.
            ShowEmptyItem = Param.ShowEmptyItem;
            Title = MobileStrings.MY_OBSARIO_CARDS;
            // Runs synchronously first, because mapIssuedCardToViewModel reads paymentMethods.
            loadPaymentMethods();
            // Not awaited; its own try/catch handles failures and clears Loading.
            loadMyCardsAsync();
        }

        /// <summary>
        /// Helper returning the filtering method.
        /// Can be modified or extended when needed.
        /// </summary>
        protected virtual Func<MyCardItem, bool> FilterPredicate => t =>
        {
            // An empty query matches every card.
            if (string.IsNullOrEmpty(filterQuery))
            {
                return true;
            }

            // Normalizes the query in the same way as the fields. For example, " Act " becomes
            // "act", which matches the Status "Active", and "12" matches a LastFour containing
            // "12". Status and LastFour must be non-null.
            var filterData = filterQuery.Trim().ToLowerInvariant();
            filterData = StringHelper.RemoveDiacritics(filterData);

            return (StringHelper.RemoveDiacritics(t.Status.ToLowerInvariant()).Contains(filterData))
                || (StringHelper.RemoveDiacritics(t.LastFour.ToLowerInvariant()).Contains(filterData));
        };

        /// <summary>
        /// Load payment methods from axe values.
        /// </summary>
        private void loadPaymentMethods()
        {
            // Uses company 0 when CompanyID is null. First throws if no axe has the code
            // "PaymentMethod".
            var userAxe = _axeManager
                .GetAxes(_connectedUser.CompanyID.GetValueOrDefault())
                .First(a => a.SpecificCode == "PaymentMethod");
            paymentMethods = _axeManager.GetAxeValeurs<PaymentMethodModel>(userAxe.ID, new AxeValeurQueryOptions { UserID = _connectedUser.ID });
        }

        /// <summary>
        /// Wraps the fetch so that exceptions are handled and Loading is always cleared on the main
        /// thread.
        /// </summary>
        private async Task loadMyCardsAsync()
        {
            try
            {
                await getMycardsAsync();
            }
            catch (Exception ex)
            {
                CoreHelper.HandleException(ex);
            }
            finally
            {
                await InvokeOnMainThreadAsync(() =>
                {
                    Loading = false;
                });
            }
        }

        private async Task getMycardsAsync()
        {
            var list = await _myCardManager.GetMyIssuedCardsDetailAsync();
            // Keeps the unfiltered mapped list as the source for every later filter pass.
            currentIssuedCardItems = list.Select(mapIssuedCardToViewModel).ToList();
            filterQueryChanged();
        }

        private void filterQueryChanged()
        {
            // Before the first load the cache is null, so MyCards is left unchanged; ShowNoResult
            // is still refreshed.
            var list = currentIssuedCardItems?.Where(FilterPredicate).ToList();
            if (list != null)
            {
                MyCards = new ObservableCollection<MyCardItem>(list);
            }

            refreshAllEmptyPanel();
        }

        private List<MyCardItem> currentIssuedCardItems;
        private List<PaymentMethodModel> paymentMethods;
        /// <summary>
        /// Copies the card fields, with NumberFormat shown as LastFour. The type is translated
        /// through a key such as "CARD_TYPE_PHYSICAL" for the type "Physical".
        /// </summary>
        private MyCardItem mapIssuedCardToViewModel(IssuedCardListDetail issuedCard)
        {
            MyCardItem myCard = new()
            {
                Id = issuedCard.Id,
                Type = issuedCard.Type,
                TypeFormat = _appManager.Translate($"CARD_TYPE_{issuedCard.Type.ToUpper()}"),
                Status = issuedCard.Status,
                LastFour = issuedCard.NumberFormat,
                PaymentMethodID = issuedCard.PaymentMethodID
            };
            // Use the translation code from the axe value for payment method name, or fallback to default names based on card type
            string tradCodePaymentMethod = paymentMethods.FirstOrDefault(pm => pm.ID == issuedCard.PaymentMethodID)?.TradCode;
            // A matching payment method's translation code wins; otherwise the name falls back to
            // one based on the card type.
            myCard.PaymentMethodName = tradCodePaymentMethod != null
                ? _appManager.Translate(tradCodePaymentMethod)
                : getDefaultPaymentMethodName(myCard);
            return myCard;
        }
        /// <summary>
        /// Any type other than the three listed gives null.
        /// </summary>
        private static string getDefaultPaymentMethodName(MyCardItem item)
        {
            return item.Type switch
            {
                "Virtual" => obsarioApp.NAME_CARD_VIRTUAL,
                "VirtualUnique" => obsarioApp.NAME_CARD_VIRTUAL_UNIQUE,
                "Physical" => obsarioApp.NAME_CARD_PHYSICAL,
                _ => null,
            };
        }


        private void refreshAllEmptyPanel()
        {
            // Marshals to the main thread, because this runs after awaited work as well as from
            // the FilterQuery setter.
            InvokeOnMainThread(refreshNoResult);
        }

        /// <summary>
        /// A null MyCards gives false, because null == 0 is false for a nullable int.
        /// </summary>
        private void refreshNoResult() => ShowNoResult = MyCards?.Count == 0;

        #endregion
    }
}
