/*
 * Searches for a place and returns its ID, name, address, coordinates, address components and UTC
 * offset. On start the list gets a current-location row, when coordinates are passed in, and rows
 * for the stored recent places. Typing at least three characters into FilterQuery starts a delayed
 * autocomplete lookup that replaces the list. A chosen row is turned into a full place by reverse
 * geocoding, from the stored recent list or by a place lookup. It is then saved as a recent search
 * and handed back.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZendaNoFramework;
using GoogleApi.Entities.Common;
using GoogleApi.Entities.Maps.Common;
using GoogleApi.Entities.Maps.Geocoding;
using GoogleApi.Entities.Places;
using GoogleApi.Entities.Places.AutoComplete.Request;
using GoogleApi.Entities.Places.Common;
using MvvmCross.Commands;
using obsario.Mobile.Core.Helpers;
using obsario.Provider;
using obsario.Resources;
using Newtonsoft.Json;


namespace obsario.Mobile.Core.ViewModels.Expense
{
    public static class BasePlaceSearchListViewModel
    {
        public class NavigationParameter
        {
            public string messageId { get; set; }
            public string PlaceID { get; set; }
            public string CurrentLocationLatitude { get; set; }
            public string CurrentLocationLongitude { get; set; }
        }

        public class NavigationResult
        {
            public string PlaceID { get; set; }

            public string PlaceName { get; set; }
            public int UtcOffset { get; set; }
            public CoordinateEx Location { get; set; }
            public List<AddressComponent> AddressComponent { get; set; }
            public string FormattedAddress { get; set; }
        }
    }

    /// <summary>
    /// Setting FilterQuery to a new value calls FilterQueryChanged before raising the change
    /// notification; setting the same value does neither.
    /// </summary>
    public abstract class AbsBasePlaceSearchListViewModel : BaseViewModel<BasePlaceSearchListViewModel.NavigationParameter, BasePlaceSearchListViewModel.NavigationResult>
    {
        protected string _FilterQuery = string.Empty;
        public string FilterQuery { get { return _FilterQuery; }
            set { if (_FilterQuery == value) return; _FilterQuery = value; FilterQueryChanged(); RaisePropertyChanged(() => FilterQuery); }
        }

        protected virtual void FilterQueryChanged()
        {

        }

        protected string _QueryHint = string.Empty;

        public string QueryHint
        {
            get { return _QueryHint; }
            set { _QueryHint = value; RaisePropertyChanged(() => QueryHint); }
        }
    }

    public class PlaceSearchViewModel : AbsBasePlaceSearchListViewModel
    {
        ObservableCollection<MapHelper.MapPrediction> autoCompleteResults;
        /// <summary>
        /// Source for the pending delayed search; each query change cancels it and replaces it.
        /// </summary>
        System.Threading.CancellationTokenSource tokenSource;
        public ICommand PlaceSelected => new MvxCommand<MapHelper.MapPrediction>(async (item) => await ResultSelected(item));

        /// <summary>
        /// Finds the tapped row again in the current results by PlaceId and turns it into a
        /// PlaceResult; if no place comes back, no result is returned.
        /// </summary>
        private async Task ResultSelected(MapHelper.MapPrediction item)
        {
            PlaceResult place = null;
            var placeSelected = AutoCompleteResults.FirstOrDefault(a => a.PlaceId == item.PlaceId);

            // The sentinel row is reverse geocoded in English from the stored coordinates. The
            // place keeps those coordinates and takes the device's current local UTC offset in
            // minutes, e.g. 120 for UTC+2.
            if (placeSelected?.PlaceId == "CURRENT_LOCATION")
            {
                var geocoding = await MapHelper.GetGeocoding(CurrentLocation, "en");
                if (geocoding != null)
                {
                    place = new PlaceResult
                    {
                        PlaceId = geocoding.PlaceId,
                        Name = geocoding.FormattedAddress ?? placeSelected.Description,
                        FormattedAddress = geocoding.FormattedAddress ?? placeSelected.Description,
                        AddressComponents = geocoding.AddressComponents,
                        Geometry = new Geometry { Location = CurrentLocation },
                        UtcOffset = (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes
                    };
                }
            }
            else
            {
                // A place already stored among the recent searches is reused with no lookup;
                // either way it is recorded as a recent search.
                place = tenLatestPlaceSearches.FirstOrDefault(p => p.PlaceId == placeSelected?.PlaceId) ?? await MapHelper.GetPlace(placeSelected?.PlaceId);
                addPredictioninTenLatestSearches(place);
            }

            if (place != null)
            {
                // Location is set only when the place has geometry with a location. Missing
                // address components become an empty list, and a missing UTC offset becomes 0.
                var result = new BasePlaceSearchListViewModel.NavigationResult
                {
                    PlaceID = place.PlaceId,
                    PlaceName = _GetPlaceName(placeSelected, place),
                    FormattedAddress = place.FormattedAddress,
                    Location = place.Geometry?.Location != null ? new CoordinateEx(place.Geometry.Location.Latitude, place.Geometry.Location.Longitude) : null,
                    AddressComponent = place.AddressComponents?.ToList() ?? new List<AddressComponent>(),
                    UtcOffset = place.UtcOffset.GetValueOrDefault()
                };
                ReturnResult(result);
            }
        }

        public ObservableCollection<MapHelper.MapPrediction> AutoCompleteResults
        {
            get { return autoCompleteResults; }
            set { autoCompleteResults = value; RaisePropertyChanged("AutoCompleteResults"); RaisePropertyChanged("ShowResult"); RaisePropertyChanged("ShowNoResult"); }
        }

        public CoordinateEx CurrentLocation { get; set; }

        public bool ShowResult
        {
            get { return AutoCompleteResults.Any() && !Searching; }
        }

        public bool ShowNoResult
        {
            get { return !AutoCompleteResults.Any() && !Searching; }
        }

        bool searching = false;
        public bool Searching { get { return searching; } set { searching = value; RaisePropertyChanged("Searching"); RaisePropertyChanged("ShowResult"); RaisePropertyChanged("ShowNoResult"); } }

        /// <summary>
        /// Stores a new GUID string in MapHelper.CurrentToken each time the screen is prepared.
        /// </summary>
        public override void Prepare()
        {
            Title = obsarioApp.BUSINESS_TRIP_LOCATION;

            MapHelper.CurrentToken = Guid.NewGuid().ToString();
            
            QueryHint = obsarioApp.BUSINESS_TRIP_LOCATION;
        }

        protected override void StartSafeAsync()
        {
            if (Param.CurrentLocationLatitude != null && Param.CurrentLocationLongitude != null)
            {
                CurrentLocation = new CoordinateEx(Convert.ToDouble(Param.CurrentLocationLatitude), Convert.ToDouble(Param.CurrentLocationLongitude));
            }
            
            AutoCompleteResults = new ObservableCollection<MapHelper.MapPrediction>();

            addCurrentLocation();

            getTenLastestPlaceSearches();
        }

        private List<PlaceResult> tenLatestPlaceSearches;

        /// <summary>
        /// Reads the recent places from the JSON in AppSettings, or starts an empty list when the
        /// setting is empty. It appends one row for each place that has a PlaceId, labelled with
        /// its formatted address or else its name.
        /// </summary>
        private void getTenLastestPlaceSearches()
        {
            InvokeOnMainThread(() =>
            {
                tenLatestPlaceSearches = string.IsNullOrEmpty(AppSettings.TenLatestPlaceSearches) ? new List<PlaceResult>() : JsonConvert.DeserializeObject<List<PlaceResult>>(AppSettings.TenLatestPlaceSearches);
                foreach (var tenLatestPlaceSearch in tenLatestPlaceSearches.Where(t => !string.IsNullOrEmpty(t.PlaceId)))
                {
                    AutoCompleteResults.Add(new MapHelper.MapPrediction
                    {
                        PlaceId = tenLatestPlaceSearch.PlaceId,
                        Description = !string.IsNullOrEmpty(tenLatestPlaceSearch.FormattedAddress) ? tenLatestPlaceSearch.FormattedAddress : tenLatestPlaceSearch.Name
                    });
                }

                RaisePropertyChanged("AutoCompleteResults");
                RaisePropertyChanged("ShowResult");
                RaisePropertyChanged("ShowNoResult");
            });
        }

        /// <summary>
        /// When ten or more entries are held, the first (oldest) is removed. The place is then
        /// appended only if it is non-null and its PlaceId is not already listed, and the whole
        /// list is saved back as JSON.
        /// </summary>
        private void addPredictioninTenLatestSearches(PlaceResult place)
        {
            if (tenLatestPlaceSearches.Count >= 10)
            {
                var temp = tenLatestPlaceSearches.First();
                if (temp != null)
                    tenLatestPlaceSearches.Remove(temp);
            }

            if (tenLatestPlaceSearches.All(p => p.PlaceId != place?.PlaceId) && place != null)
                tenLatestPlaceSearches.Add(place);

            AppSettings.TenLatestPlaceSearches = JsonConvert.SerializeObject(tenLatestPlaceSearches);
        }

        /// <summary>
        /// Keeps only the description and PlaceId of each prediction; returns null when the helper
        /// returns null.
        /// </summary>
        async Task<List<MapHelper.MapPrediction>> OnQueryChange(string arg)
        {
            return (await MapHelper.GetAutoCompletePredictions(arg))?.Select(p => new MapHelper.MapPrediction
            {
                Description = p.Description, PlaceId = p.PlaceId
            }).ToList();
        }

        /// <summary>
        /// Puts the current-location sentinel at the top, and only when coordinates are known.
        /// </summary>
        void addCurrentLocation()
        {
            InvokeOnMainThread(() =>
            {
                if (CurrentLocation == null) return;

                AutoCompleteResults.Insert(0, new MapHelper.MapPrediction
                {
                    Description = obsarioApp.MAPS_CURRENT_LOCATION,
                    PlaceId = "CURRENT_LOCATION"
                });
                RaisePropertyChanged(() => AutoCompleteResults);
            });
        }

        /// <summary>
        /// Uses the tapped row's text, but if that is the current-location label, uses the geocoded
        /// place name in its place.
        /// </summary>
        static string _GetPlaceName(MapHelper.MapPrediction placeSelected, PlaceResult place)
        {
            var placeName = placeSelected?.Description ?? place.Name;
            if (placeName == obsarioApp.MAPS_CURRENT_LOCATION && placeName != place.Name)
                placeName = place.Name;
            return placeName;
        }

        /// <summary>
        /// Searching is set at once, and any pending search is cancelled and replaced by a new
        /// token source.
        /// </summary>
        protected override async void FilterQueryChanged()
        {
            base.FilterQueryChanged();

            Searching = true;

            tokenSource?.Cancel();
            tokenSource?.Dispose();
            var t = new System.Threading.CancellationTokenSource();
            tokenSource = t;

            List<MapHelper.MapPrediction> autocompleteList = new List<MapHelper.MapPrediction>();

            var predicate = FilterQuery;
            // Queries under three characters clear the list and stop with no lookup: "Pa" clears,
            // "Par" searches.
            if (FilterQuery.Length < 3)
            {
                AutoCompleteResults.Clear();
                Searching = false;
                return;
            }

            // Waits 700 ms, then queries only if no later change has cancelled this call's token.
            // It keeps the results only if the query text still matches the one captured at the
            // start; otherwise the list stays empty.
            var myTask = Task.Run(async () =>
            {
                await Task.Delay(700);
                if (!t.IsCancellationRequested)
                {
                    var autoCompleteList = (await OnQueryChange(FilterQuery)) ?? new List<MapHelper.MapPrediction>();
                    if (!t.IsCancellationRequested)
                    {
                        if (FilterQuery == predicate)
                        {
                            autocompleteList = autoCompleteList;
                        }
                    }
                }
            }, t.Token);

            // The task is reported canceled only when its token was cancelled before it began
            // running, and then the previous results are shown again. A call cancelled after it
            // began still finishes normally with an empty list.
            try { await myTask; } catch (OperationCanceledException) { }

            if (myTask.IsCanceled)
            {
                autocompleteList = lastAutocompleteList;
            }

            lastAutocompleteList = autocompleteList;

            AutoCompleteResults.Clear();
            foreach (var cust in autocompleteList)
            {
                AutoCompleteResults.Add(cust);
            }

            // An empty outcome refills the list with the current-location row and the recent
            // places.
            if (!AutoCompleteResults.Any())
            {
                addCurrentLocation();

                getTenLastestPlaceSearches();

                RaisePropertyChanged(() => AutoCompleteResults);
            }

            Searching = false;
        }

        List<MapHelper.MapPrediction> lastAutocompleteList = new List<MapHelper.MapPrediction>();
    }
}
