/*
 * Backs a route screen where the user picks a start, an end and up to three checkpoints, keeps a
 * formatted distance, a round-trip flag and a map URI, and returns them as a NavigationResult when
 * Save runs. Steps and PlaceStepIds are parallel lists whose indexes must stay aligned. Start
 * creates both with two entries, AddStep and onPlaceDeleted grow and shrink them together, and the
 * select and empty handlers write into the matching slot. Each StepItem runs a debounced
 * autocomplete against MapHelper and reports back through delegates the parent assigns. Selecting,
 * clearing or deleting a step resets the distance to zero and clears round trip, so a new value
 * has to be written to Distance afterwards.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Acr.UserDialogs;
using ZendaNoFramework;
using GoogleApi.Entities.Common;
using GoogleApi.Entities.Maps.Common;
using MvvmCross;
using MvvmCross.Binding.Extensions;
using MvvmCross.Commands;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Mobile.Core.Helpers;
using obsario.Provider;
using obsario.Resources;
using TinyMessenger;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public class MapViewModel : BaseViewModelWithResult<MapViewModel.NavigationResult>
    {
        #region Fields

        /// <summary>
        /// Cast to UserModel wherever it is read; its DistanceMeasureIsKm flag chooses both the
        /// unit label in Prepare and whether updateDistance converts to miles.
        /// </summary>
        [InjectField]
        private ConnectedUser connectedUser;

        [InjectField]
        private IAppManager appManager;

        [InjectField]
        private ITinyMessengerHub messengerHub;

        private bool currentLocationEnabled;

        private ObservableCollection<StepItem> steps;
        private bool isRoundTrip;
        /// <summary>
        /// distance is the display text, the number followed by the unit; distanceValue is the
        /// number in the user's unit, rounded to one decimal and already doubled when round trip is
        /// on.
        /// </summary>
        private string distance;
        /// <summary>
        /// Translated unit label, set in Prepare and appended by updateDistance.
        /// </summary>
        private string unit;
        private decimal distanceValue;

        #endregion

        public bool CurrentLocationEnabled
        {
            get
            {
                return currentLocationEnabled;
            }

            set
            {
                currentLocationEnabled = value;
                RaisePropertyChanged(() => CurrentLocationEnabled);
            }
        }

        /// <summary>
        /// One place id per entry in Steps, at the same index; null means that step has no place
        /// chosen yet.
        /// </summary>
        public List<string> PlaceStepIds { get; set; }

        public ObservableCollection<StepItem> Steps
        {
            get
            {
                return steps;
            }

            set
            {
                steps = value;
                RaisePropertyChanged(() => Steps);
            }
        }

        public bool IsRoundTrip
        {
            get
            {
                return isRoundTrip;
            }

            set
            {
                // The value changes only on a real switch, so setting the same flag twice leaves
                // it alone. Example: 7.7 becomes 15.4 when switched on and 7.7 again when switched
                // off.
                if (value && !isRoundTrip)
                {
                    distanceValue *= 2;
                }
                else if (!value && isRoundTrip)
                {
                    distanceValue /= 2;
                }

                // false skips the mile conversion because distanceValue is already in the user's
                // unit; the call still rounds and reformats the text.
                updateDistance(false);
                // Written after the adjustment, since the checks above compare against the old
                // state.
                isRoundTrip = value;
                RaisePropertyChanged(() => IsRoundTrip);
            }
        }

        /// <summary>
        /// With updateMeasureIsKm true and a user who measures in miles, the value is first
        /// multiplied by the kilometre-to-mile factor: 12.345 becomes 7.6708..., which rounds to
        /// 7.7. Km users skip this and get 12.3.
        /// </summary>
        private void updateDistance(bool updateMeasureIsKm = true)
        {

            if (!((UserModel)connectedUser).DistanceMeasureIsKm)
            {
                if (updateMeasureIsKm)
                {
                    distanceValue *= (decimal)0.621371;
                }
            }

            // Math.Round on a decimal rounds midpoints to even, so 0.25 gives 0.2.
            distanceValue = Math.Round(distanceValue, 1);
            distance = $"{distanceValue} {unit}";
            RaisePropertyChanged(() => Distance);
        }

        /// <summary>
        /// The getter returns formatted text, while the setter expects a raw number that it divides
        /// by 1000 to get kilometres before conversion.
        /// </summary>
        public string Distance
        {
            get
            {
                return distance;
            }

            set
            {
                // If DecimalHelper.ToDecimal yields null the value falls back to 1, which after
                // the division is 0.001 and rounds to 0.0.
                distanceValue = DecimalHelper.ToDecimal(value) ?? (decimal)1;
                distanceValue /= 1000;
                updateDistance();
                // A newly set distance counts as one way, so the field is cleared directly; going
                // through IsRoundTrip would halve the new value.
                isRoundTrip = false;
                RaisePropertyChanged(() => IsRoundTrip);
            }
        }

        /// <summary>
        /// A null value here makes Save show the validation alert instead of returning a result.
        /// </summary>
        public Uri MapStream { get; set; }

        /// <summary>
        /// Distance carries the rounded value in the user's unit, doubled for a round trip; Steps
        /// holds each step's Address in order, null for a step with no address.
        /// </summary>
        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }

            public decimal Distance { get; set; }

            public Uri MapStream { get; set; }

            public string[] Steps { get; set; }

            public bool IsRoundTrip { get; set; }
        }

        public ICommand Save
        {
            get
            {
                // A new command is built on every read. A missing MapStream is turned into an
                // exception so that it and any failure while building the result end in the same
                // alert.
                return new MvxCommand(() =>
                {
                    try {
                        if (MapStream == null) {
                            throw new Exception();
                        }

                        ReturnResult(new NavigationResult
                        {
                            MapStream = this.MapStream,
                            Distance = this.distanceValue,
                            Steps = (from s in Steps
                                    select s.Address).ToArray(),
                            IsRoundTrip = IsRoundTrip,
                            Result = ViewModelResult.Ok,
                        });
                    } catch {
                        UserDialogs.Instance.Alert(new AlertConfig
                        {
                            OkText = obsarioApp.OK,
                            Title = MobileStrings.MAPS_VALIDATE_ERROR_TITLE,
                            Message = MobileStrings.MAPS_VALIDATE_ERROR_MESSAGE
                        });
                    }
                });
            }
        }

        public ICommand AddStep
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // A count above 4 rejects the add, so AddStep never grows the route past five
                    // steps.
                    if (Steps.Count > 4)
                    {
                        UserDialogs.Instance.Toast(new ToastConfig(CoreHelper.MobileStrings("MAPS_LIMIT"))
                        {
                            BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorInfo)
                        });
                        return;
                    }

                    // Once there are more than two steps, every step, start and end included, may
                    // be deleted.
                    foreach (StepItem item in Steps)
                    {
                        item.CanDelete = true;
                    }

                    // The previous end becomes a checkpoint, and the step appended below takes the
                    // end role.
                    StepItem lastItem = Steps.Last();
                    lastItem.Icon = "fal-circle-o";
                    lastItem.HintTitle = appManager.Translate("MAPS_CHECKPOINT");

                    Steps.Add(new StepItem(this)
                    {
                        CanDelete = true,
                        HintTitle = appManager.Translate("MAPS_END"),
                        OnPlaceSelected = onPlaceSelected,
                        OnPlaceDeleted = onPlaceDeleted,
                        OnPlaceEmpty = onPlaceEmpty,
                        UpdateCurrentLocation = updateCurrentLocation,
                        Icon = "fal-map-marker-alt",
                    });

                    // Keeps PlaceStepIds the same length as Steps; the new step has no place yet.
                    PlaceStepIds.Add(null);

                    RaisePropertyChanged(() => Steps);
                });
            }
        }

        public CoordinateEx CurrentLocation { get; set; }

        public override void Start()
        {
            base.Start();
            Steps = new ObservableCollection<StepItem>
            {
                new StepItem(this)
                {
                    CanDelete = false,
                    HintTitle = appManager.Translate("MAPS_START"),
                    OnPlaceSelected = onPlaceSelected,
                    OnPlaceDeleted = onPlaceDeleted,
                    OnPlaceEmpty = onPlaceEmpty,
                    UpdateCurrentLocation = updateCurrentLocation,
                    Icon = "fal-circle-o",
                },
                new StepItem(this)
                {
                    CanDelete = false,
                    HintTitle = appManager.Translate("MAPS_END"),
                    OnPlaceSelected = onPlaceSelected,
                    OnPlaceDeleted = onPlaceDeleted,
                    OnPlaceEmpty = onPlaceEmpty,
                    UpdateCurrentLocation = updateCurrentLocation,
                    Icon = "fal-map-marker-alt",
                },
            };

            // Two nulls, one for each initial step, so indexes match Steps.
            PlaceStepIds = new List<string>();
            PlaceStepIds.Add(null);
            PlaceStepIds.Add(null);
        }

        public override void Prepare() {
            // Sets the unit before Distance is assigned, because the Distance setter formats with
            // it; assigning "0" makes the text start at zero in that unit.
            this.unit = ((UserModel)connectedUser).DistanceMeasureIsKm ? appManager.Translate("KM") : appManager.Translate("MILES");
            this.Distance = "0";
        }

        /// <summary>
        /// Carries no data of its own; subscribers get only its type and sender.
        /// </summary>
        public class CurrentLocationMessage : TinyMessageBase
        {
            public CurrentLocationMessage(object sender) : base(sender) { }
        }

        private void updateCurrentLocation()
        {
            // The sender is the same current-location text used as the autocomplete header item's
            // place id.
            messengerHub.Publish(new CurrentLocationMessage(obsarioApp.MAPS_CURRENT_LOCATION));
        }

        private void onPlaceEmpty(object sender, EventArgs eventArgs)
        {
            ((StepItem)sender).Clear();
            Distance = "0";
            // GetPosition gives the step's index in Steps, which is also its index in
            // PlaceStepIds.
            PlaceStepIds[Steps.GetPosition((StepItem)sender)] = null;
            RaisePropertyChanged(() => PlaceStepIds);
        }

        private void onPlaceSelected(object sender, EventArgs eventArgs)
        {
            StepItem item = (StepItem)sender;
            // The previous route length no longer holds, so the distance returns to zero until a
            // new value is written.
            Distance = "0";
            int pos = Steps.GetPosition(item);
            PlaceStepIds[pos] = item.PlaceID;
            RaisePropertyChanged(() => PlaceStepIds);
        }
        private void onPlaceDeleted(object sender, EventArgs eventArgs)
        {
            StepItem item = (StepItem)sender;
            Distance = "0";
            // The position is read before removal so the same index can be removed from both
            // lists.
            int pos = Steps.GetPosition(item);
            PlaceStepIds.RemoveAt(pos);
            Steps.Remove(item);

            // pos 0 means the start was removed, and the next step takes the start hint. pos equal
            // to the new Count means the end was removed: deleting index 3 of four steps leaves
            // three and promotes index 2 to end.
            if (pos == 0)
            {
                Steps.First().HintTitle = appManager.Translate("MAPS_START");
            }
            else if (pos == Steps.Count)
            {
                StepItem lastItem = Steps.Last();
                lastItem.HintTitle = appManager.Translate("MAPS_END");
                lastItem.Icon = "fam-map-marker-alt";
            }

            // Back at two steps, deletion is turned off again so the route keeps a start and an
            // end.
            if (Steps.Count == 2)
            {
                foreach (StepItem step in Steps)
                {
                    step.CanDelete = false;
                }
            }

            RaisePropertyChanged(() => Steps);
            RaisePropertyChanged(() => PlaceStepIds);
        }

        /// <summary>
        /// One stop of the route: it holds its place data and autocomplete box and reports
        /// selection, clearing and deletion to the parent through the handler fields below.
        /// </summary>
        public class StepItem : obsarioModel
        {
            #region Fields

            /// <summary>
            /// Plain delegate fields set by the parent; Delete and PlaceSelected invoke them with
            /// the step as sender and null EventArgs.
            /// </summary>
            public EventHandler OnPlaceSelected;
            public EventHandler OnPlaceDeleted;
            public EventHandler OnPlaceEmpty;
            public Action UpdateCurrentLocation;

            /// <summary>
            /// Source for the latest autocomplete query; each new query cancels, disposes and
            /// replaces it.
            /// </summary>
            private CancellationTokenSource tokenSource;

            private AutoCompleteText<MapHelper.MapPrediction> autoCompleteItem;

            private string icon;

            private string hintTitle;

            private string placeId;

            private Coordinate location;

            private string address;

            private bool canDelete;

            #endregion Fields

            public ICommand Delete
            {
                get
                {
                    return new MvxCommand(() => OnPlaceDeleted?.Invoke(this, null));
                }
            }

            public ICommand PlaceSelected
            {
                get
                {
                    return new MvxCommand(() => OnPlaceSelected?.Invoke(this, null));
                }
            }

            public MapViewModel Parent { get; }

            /// <summary>
            /// Returned by the query delegate when its task ends canceled; otherwise replaced by
            /// each new result.
            /// </summary>
            List<MapHelper.MapPrediction> lastAutocompleteList = new List<MapHelper.MapPrediction>();

            string name = string.Empty;

            public StepItem(MapViewModel mapViewModel)
            {
                this.Parent = mapViewModel;

                // The query delegate debounces typing: each call cancels the previous query, waits
                // 700 ms and only then asks MapHelper for predictions.
                autoCompleteItem = new AutoCompleteText<MapHelper.MapPrediction>(
                    async s => {
                        tokenSource?.Cancel();
                        tokenSource?.Dispose();

                        var newTokenSource = new CancellationTokenSource();
                        tokenSource = newTokenSource;

                        var autocompleteList = new List<MapHelper.MapPrediction>();
                        var predicate = s;
                        var myTask = Task.Run(async () => {
                            await Task.Delay(700);
                            if (!newTokenSource.IsCancellationRequested) {
                                var tempAutocompleteList = await this.OnQueryChange (s);
                                // Results are kept only if no newer query started and the box's
                                // current text still equals this query's text; otherwise the empty
                                // list created above is returned.
                                if (! newTokenSource.IsCancellationRequested && this.AutoCompleteItem.CurrentTextHint == predicate) {
                                    autocompleteList = tempAutocompleteList;
                                }
                            }
                        }, newTokenSource.Token);

                        await myTask;
                        if (myTask.IsCanceled)
                        {
                            return lastAutocompleteList;
                        }

                        lastAutocompleteList = autocompleteList;
                        return autocompleteList;
                    }, () => {
                        // Forwards to the parent's empty handler with this step as sender.
                        OnPlaceEmpty.Invoke(this, null);
                    }) { Length = 0 };

                // A fixed first entry whose description and place id are both the current-location
                // text, the value also sent with CurrentLocationMessage.
                autoCompleteItem.HeaderItem = new MapHelper.MapPrediction { Description = obsarioApp.MAPS_CURRENT_LOCATION, PlaceId = obsarioApp.MAPS_CURRENT_LOCATION};
            }

            /// <summary>
            /// Copies each prediction into a new MapPrediction holding only Description and
            /// PlaceId; a null list from MapHelper is passed on as null.
            /// </summary>
            async Task<List<MapHelper.MapPrediction>> OnQueryChange(string arg)
            {
                var list = await MapHelper.GetAutoCompletePredictions(arg);
                return list?.Select(p => new MapHelper.MapPrediction
                {
                    Description = p.Description,
                    PlaceId = p.PlaceId
                }).ToList();
            }

            /// <summary>
            /// Resets only the place data; Icon, HintTitle and CanDelete stay, so the step keeps
            /// its role in the route. Name becomes null here although it starts as an empty string.
            /// </summary>
            public void Clear()
            {
                PlaceID = null;
                Address = null;
                Name = null;
                Location = null;
            }

            public AutoCompleteText<MapHelper.MapPrediction> AutoCompleteItem
            {
                get { return this.autoCompleteItem; }
                set
                {
                    this.autoCompleteItem = value;
                    this.RaisePropertyChanged(() => this.AutoCompleteItem);
                }
            }

            public string Icon
            {
                get { return this.icon; }
                set {
                    this.icon = value;
                    this.RaisePropertyChanged(() => this.Icon);
                }
            }

            public string HintTitle
            {
                get { return this.hintTitle; }
                set {
                    this.hintTitle = value;
                    this.RaisePropertyChanged(() => this.HintTitle);
                }
            }

            public string PlaceID
            {
                get { return this.placeId; }
                set {
                    this.placeId = value;
                    this.RaisePropertyChanged(() => this.PlaceID);
                }
            }

            public Coordinate Location
            {
                get { return this.location; }
                set
                {
                    this.location = value;
                    this.RaisePropertyChanged(() => this.Location);
                }
            }

            public string Name
            {
                get { return name; }
                set
                {
                    this.name = value;
                    this.RaisePropertyChanged(() => this.Name);
                }
            }

            public string Address
            {
                get { return this.address; }
                set
                {
                    this.address = value;
                    this.RaisePropertyChanged(() => this.Address);
                }
            }

            public bool CanDelete
            {
                get { return this.canDelete; }
                set
                {
                    this.canDelete = value;
                    this.RaisePropertyChanged(() => this.CanDelete);
                }
            }
        }
    }
}
