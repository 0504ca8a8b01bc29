/*
 * Shows the user's favourite trips, loaded once on start, filtered by a case-insensitive text
 * query over name, departure and arrival, and sorted by name. allValues holds every loaded trip
 * and FavTrips is the filtered, sorted view rebuilt whenever FilterQuery changes. Tapping a trip
 * either returns its ID to the caller in selection mode or opens the edit screen, whose result
 * patches, adds or removes entries in both lists. The two empty-state flags are recomputed on the
 * main thread after each change. Prepare must run before StartSafeAsync, because it sets the
 * distance unit that is copied onto every item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using obsario.Provider;
using obsario.Manager;
using obsario.Model;
using ZendaNoFramework;
using obsario.Resources;
using obsario.Mobile.Provider;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class FavTripListViewModel
        : BaseViewModel<FavTripListViewModel.NavigationParameter, FavTripListViewModel.NavigationResult>
    {
        #region Navigation management

        /// <summary>
        /// SelectionMode decides whether tapping a trip returns it to the caller (true) or opens it
        /// for editing (false).
        /// </summary>
        public class NavigationParameter
        {
            public String messageId { get; set; }
            public Boolean SelectionMode { get; set; }
        }

        /// <summary>
        /// FavTripID is the trip the user tapped, or the trip that was created or edited from this
        /// screen while in selection mode.
        /// </summary>
        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public Int32 FavTripID { get; set; }
        }
        #endregion

        #region Services injections

        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private IUserManager userManager;

        #endregion

        #region Property

        /// <summary>
        /// Read by filterPredicate; Match and StartSafeAsync write it directly, which skips the
        /// setter's refilter and change notification.
        /// </summary>
        private string _FilterQuery = string.Empty;
        private string _QueryHint = string.Empty;
        private bool _ShowNoResult;
        private bool _ShowNoValue;
        private ObservableCollection<FavTripItem> _FavTrips;

        /// <summary>
        /// Full unfiltered list, null until StartSafeAsync runs; refreshNoValue reads its Count, so
        /// the panel refresh must not run earlier.
        /// </summary>
        private List<FavTripItem> allValues;
        /// <summary>
        /// Translated unit label, set in Prepare and copied onto each item after it is mapped.
        /// </summary>
        private string distanceUnit;

        #endregion

        #region Observable Properties

        public bool ShowNoResult
        {
            get
            {
                return _ShowNoResult;
            }
            set
            {
                _ShowNoResult = value;
                RaisePropertyChanged(() => ShowNoResult);
            }
        }

        public bool ShowNoValue
        {
            get
            {
                return _ShowNoValue;
            }
            set
            {
                _ShowNoValue = value;
                RaisePropertyChanged(() => ShowNoValue);
            }
        }

        public ObservableCollection<FavTripItem> FavTrips
        {
            get
            {
                return _FavTrips;
            }
            set
            {
                _FavTrips = value;
                RaisePropertyChanged(() => FavTrips);
            }
        }

        /// <summary>
        /// An unchanged value returns early so the list is not rebuilt; the list is filtered before
        /// the change is raised.
        /// </summary>
        public string FilterQuery
        {
            get { return _FilterQuery; }
            set
            {
                if (_FilterQuery == value)
                    return;

                _FilterQuery = value;
                filterQueryChanged();
                RaisePropertyChanged(() => FilterQuery);
            }
        }

        public string QueryHint        
        {
            get { return _QueryHint; }
            set
            {
                _QueryHint = value;
                RaisePropertyChanged(() => QueryHint);
            }
        }
        #endregion

        #region Commands Declarations

        /// <summary>
        /// Each getter builds a new command instance on every read.
        /// </summary>
        public virtual ICommand ItemSelected
        {
            get
            {
                return new MvvmCross.Commands.MvxCommand<FavTripItem>(onItemSelected);
            }
        }

        public virtual ICommand Add
        {
            get { return new MvvmCross.Commands.MvxCommand(() => onAdd()); }
        }
        public virtual ICommand Clear
        {
            // Goes through the setter so the full list is shown again; if the query is already
            // empty, nothing happens.
            get { return new MvvmCross.Commands.MvxCommand(() => { FilterQuery = string.Empty; }); }
        }

        #endregion

        #region Lifecycle

        public override void Prepare()
        {
            Title = appManager.Translate("FAVORITES_TRIPS");
            // Chooses the "KM" or "MILES" translation key from the current user's UseKM flag.
            distanceUnit = appManager.Translate((DC.Resolve<In2fContext>() as MobileContext).Me.UseKM ? "KM" : "MILES");

            // These backing-field writes raise no change notifications.
            _ShowNoResult = false;
            _ShowNoValue = false;
            _FavTrips = new ObservableCollection<FavTripItem>();
            // Example: "Search..." with Title "Favourites" becomes "Search [Favourites]..."; a
            // translation without "..." is left unchanged.
            QueryHint = appManager.Translate("SEARCH").Replace("...", " [" + Title + "]...");
        }
        protected override void StartSafeAsync()
        {
            allValues = obsario.Mobile.Provider.AutoMapper.DefaultMapper.Mapper.MapToFavTripItem(userManager.GetFavoritesTrips()).ToList();

            if (allValues != null && allValues.Count > 0)
            {
                foreach (FavTripItem f in allValues)
                    f.DistanceUnit = distanceUnit;

                // Resets the query without notification, then builds FavTrips from the full list
                // sorted by name.
                _FilterQuery = string.Empty;

                filterQueryChanged();
            }

            if (allValues == null)
                allValues = new List<FavTripItem>();

            if (_FavTrips == null)
                _FavTrips = new ObservableCollection<FavTripItem>();

            // When nothing was loaded, filtering was skipped, so this refresh is what sets
            // ShowNoValue.
            InvokeOnMainThread(() => { refreshAllEmptyPanel(); }, true);
        }

        /// <summary>
        /// Leaves the given predicate as the current query as a side effect, without rebuilding
        /// FavTrips.
        /// </summary>
        public Boolean Match(FavTripItem value, string predicate)
        {
            _FilterQuery = predicate;
            return filterPredicate(value);
        }

        /// <summary>
        /// An empty query matches every trip, since Contains("") is true. Example: query "par"
        /// matches a trip whose Departure is "Paris".
        /// </summary>
        private Func<FavTripItem, Boolean> filterPredicate
        {
            get
            {
                return new Func<FavTripItem, bool>(trip =>
                                       trip.Name.ToUpper().Contains(_FilterQuery.ToUpper())
                                    || trip.Departure.ToUpper().Contains(_FilterQuery.ToUpper())
                                    || trip.Arrival.ToUpper().Contains(_FilterQuery.ToUpper()));
            }
        }

        #endregion

        #region Event

        private void onItemSelected(FavTripItem favTrip)
        {
            if (this.Param.SelectionMode)
                ReturnResult(new NavigationResult { Result = ViewModelResult.Ok, FavTripID = favTrip.ID });
            else
                onEdit(favTrip);
        }

        private void onEdit(FavTripItem item)
        {
            var nav = new FavTripEditViewModel.NavigationParameter() { FavTripID = item.ID };
            // Passes the trip ID so the edit screen opens that trip; onAdd passes no parameter to
            // create a new one.
            this.ShowViewModelForResult<FavTripEditViewModel, FavTripEditViewModel.NavigationParameter, FavTripEditViewModel.NavigationResult>(nav, onEditResult);
        }

        private void onAdd()
        {
            this.ShowViewModelForResult<FavTripEditViewModel, FavTripEditViewModel.NavigationParameter, FavTripEditViewModel.NavigationResult>(null, onEditResult);
        }

        /// <summary>
        /// Replaces the whole collection rather than editing it, which raises the FavTrips change
        /// notification.
        /// </summary>
        private void filterQueryChanged()
        {
            List<FavTripItem> values = onFilter();
            if (values != null)
                FavTrips = new ObservableCollection<FavTripItem>(onOrder(values));
            refreshAllEmptyPanel();
        }

        private void refreshAllEmptyPanel()
        {
            InvokeOnMainThread(() =>
            {
                refreshNoValue();
                refreshNoResult();
            }, true);
        }

        private void refreshNoResult()
        {
            // Must run after refreshNoValue because it reads ShowNoValue. Example: 5 trips, query
            // "xyz", 0 shown gives true; with an empty query it stays false.
            ShowNoResult = !ShowNoValue && !String.IsNullOrWhiteSpace(_FilterQuery) && FavTrips != null && FavTrips.Count == 0;
        }

        private void refreshNoValue()
        {
            ShowNoValue = allValues.Count == 0;
        }
        protected virtual List<FavTripItem> onFilter()
        {
            if (allValues == null)
                return null;

            return allValues.Where(filterPredicate).ToList(); ;
        }
        protected virtual IEnumerable<FavTripItem> onOrder(IEnumerable<FavTripItem> values)
        {
            if (values == null)
                return null;

            return values
                   .OrderBy(c => c.Name.ToUpper());
        }
        #endregion

        #region Sub ViewModels Events
        private void onEditResult(FavTripEditViewModel.NavigationResult result)
        {
            if(result.Result == ViewModelResult.Ok)
            {
                if (this.Param.SelectionMode)
                {
                    // Returns to the caller but keeps going, so both lists are still updated
                    // below.
                    RunOnView(() => ReturnResult(new NavigationResult { Result = ViewModelResult.Ok, FavTripID = result.FavTripID }));
                }

                // A trip already on screen gets the fresh fields copied onto the same instance, so
                // its bindings refresh without rebuilding the list.
                var existingFavTrip = FavTrips.FirstOrDefault(a => a.ID == result.FavTripID);

                // Reloads the trip from the user manager instead of using data from the edit
                // screen.
                var updatedValue = obsario.Mobile.Provider.AutoMapper.DefaultMapper.Mapper.MapToFavTripItem(userManager.GetFavoriteTrip(result.FavTripID));
                updatedValue.DistanceUnit = distanceUnit;
                
                if (existingFavTrip != null)
                {
                    existingFavTrip.Name = updatedValue.Name;
                    existingFavTrip.Arrival = updatedValue.Arrival;
                    existingFavTrip.Departure = updatedValue.Departure;
                    existingFavTrip.Distance = updatedValue.Distance;
                    existingFavTrip.Source = updatedValue.Source;
                    existingFavTrip.RaiseAllPropertiesChanged();                    
                }
                else
                {
                    // A trip not on screen is appended and the whole view is re-sorted, even if it
                    // does not match the current query.
                    var tempFavTrips = FavTrips.ToList();
                    tempFavTrips.Add(updatedValue);
                    FavTrips = new ObservableCollection<FavTripItem>(onOrder(tempFavTrips));

                    existingFavTrip = allValues.FirstOrDefault(a => a.ID == result.FavTripID);
                    if (existingFavTrip == null)
                        allValues.Add(updatedValue);
                }

                // Remove takes out only the first match, so the entry added just above is swapped
                // once. allValues ends up holding updatedValue, while FavTrips may still hold the
                // patched older instance until the next refilter.
                existingFavTrip = allValues.FirstOrDefault(a => a.ID == result.FavTripID);
                if (existingFavTrip != null)
                    allValues.Remove(existingFavTrip);
                allValues.Add(updatedValue);
            }
            else if (result.Result == ViewModelResult.Delete)
            {
                // A deletion removes the trip from both lists; removal keeps the existing order,
                // so no re-sort is needed.
                var tripToDelete = FavTrips.FirstOrDefault(a => a.ID == result.FavTripID);
                if (tripToDelete != null)
                    FavTrips.Remove(tripToDelete);

                tripToDelete = allValues.FirstOrDefault(a => a.ID == result.FavTripID);
                if (tripToDelete != null)
                    allValues.Remove(tripToDelete);
            }

            refreshAllEmptyPanel();
        }

        #endregion
    }

}
