/*
 * Edits the day trips of a daily allowance expense, where each trip is one date with a departure
 * time and a return time at a single place. StartSafeAsync rebuilds the trips from a TempCache
 * entry or from stored per-diem IDs, or else adds one blank trip. AddTrip appends trips seeded
 * from the last one, onDelete removes them, and canDeleteTrips resets every trip's delete flag
 * after each change. Validate rebuilds the validation rules, then on a background task turns each
 * trip into a two-step ExpensePerDiemModel and has the daily allowance manager calculate expenses.
 * It pushes the result into TempCache and returns the key through ReturnResult, so TempCache
 * carries both the incoming per diem type and the outgoing per diems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Collections.ObjectModel;
using MvvmCross.ViewModels;
using MvvmCross.Commands;
using telveTor.MvvmCross.Validator;
using obsario.Model;
using Newtonsoft.Json;
using Acr.UserDialogs;
using System.Threading.Tasks;
using obsario.Mobile.Core.ValidationRules;
using obsario.Mobile.Core.Helpers;
using GoogleApi.Entities.Maps.Common;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    /// <summary>
    /// Day-trip variant of the daily allowance editor, exposing its own list of trips and its own
    /// per diem type in place of the base editor's.
    /// </summary>
    public class DailyAllowanceExpenseEditDayViewModel : DailyAllowanceExpenseEditViewModel
    {
        #region Fields

        /// <summary>
        /// Bound to the view, and rebuilt as a new collection in StartSafeAsync before any trip is
        /// added.
        /// </summary>
        private ObservableCollection<DailyAllowanceDayTripItem> trips;
        /// <summary>
        /// Set from the category in StartSafeAsync, and read by Validate to decide whether TripName
        /// gets a Required rule.
        /// </summary>
        private bool isDayTripNameRequired;
        /// <summary>
        /// Filled in StartSafeAsync before any trip exists, because AddTrip copies its Type into
        /// each new per diem.
        /// </summary>
        private DailyAllowanceTypeSelected perDiemType;

        /// <summary>
        /// One row of the list: the inherited place members hold the trip's location, while From
        /// and To hold only the departure and return times used when building steps.
        /// </summary>
        public class DailyAllowanceDayTripItem : PlaceItem
        {
            #region Fields

            private DateTime? date;
            private String dateFloatingLabel;
            private DailyAllowanceStepItem from;
            private DailyAllowanceStepItem to;
            private bool canDelete;

            /// <summary>
            /// The model this row fills in; its IDs are set once, in AddTrip or by loading, while
            /// Validate overwrites its Label and its steps.
            /// </summary>
            public ExpensePerDiemModel ExpensePerDiem { get; set; }

            /// <summary>
            /// Error target that Validate binds to the Required rule on Date.
            /// </summary>
            public IValidationErrors DateErrors { get; set; }

            public DateTime? Date
            {
                get { return this.date; }
                set
                {
                    this.date = value;
                    this.RaisePropertyChanged(() => Date);
                }
            }

            public String DateFloatingLabel
            {
                get { return this.dateFloatingLabel; }
                set
                {
                    this.dateFloatingLabel = value;
                    this.RaisePropertyChanged(() => DateFloatingLabel);
                }
            }

            public DailyAllowanceStepItem From
            {
                get { return this.from; }
                set
                {
                    this.from = value;
                    this.RaisePropertyChanged(() => From);
                }
            }

            public DailyAllowanceStepItem To
            {
                get { return this.to; }
                set
                {
                    this.to = value;
                    this.RaisePropertyChanged(() => To);
                }
            }

            /// <summary>
            /// Written by canDeleteTrips so every row shows the same delete state.
            /// </summary>
            public bool CanDelete
            {
                get { return this.canDelete; }
                set
                {
                    this.canDelete = value;
                    this.RaisePropertyChanged(() => CanDelete);
                }
            }

            #endregion

            #region Constructor

            public DailyAllowanceDayTripItem(DailyAllowanceExpenseEditViewModel viewModel) : base(viewModel)
            {
                // Rows show a trip-location label on the place field inherited from PlaceItem.
                PlaceFloatingLabel = obsario.Resources.obsarioApp.BUSINESS_TRIP_LOCATION;
            }

            #endregion

            #region Commands

            /// <summary>
            /// A new command is built on each read; it passes this row as sender, which onDelete
            /// casts back to DailyAllowanceDayTripItem to remove it.
            /// </summary>
            public ICommand Delete => new MvxCommand(() => { this.OnDelete.Invoke(this, null); });

            #endregion
        }

        public ObservableCollection<DailyAllowanceDayTripItem> Trips
        {
            get { return this.trips; }
            set
            {
                this.trips = value;
                this.RaisePropertyChanged(() => Trips);
            }
        }

        /// <summary>
        /// Null until StartSafeAsync has run, and passed to CalculateExpenses by Validate.
        /// </summary>
        public override DailyAllowanceTypeSelected PerDiemType => this.perDiemType;

        #endregion

        #region Commands

        /// <summary>
        /// Each new trip is seeded from the last one: step times and places are copied, and the
        /// date is the last date plus one day, so repeated taps fill consecutive days. With no last
        /// trip, or a last trip without a date, the new trip stays undated.
        /// </summary>
        public ICommand AddTrip
        {
            get
            {
                return new MvxCommand(() =>
                {
                    var last = this.Trips.LastOrDefault();

                    var expensePerDiem = new ExpensePerDiemModel()
                    {
                        UniqueID = this.context.NewGuid(),
                        AffectedUserID = this.connectedUser.ID,
                        CreationUserID = this.connectedUser.ID,
                        AccountID = this.connectedUser.AccountID,
                        CreationDate = DateTime.Now,
                        ExpensePerDiemSteps = new List<ExpensePerDiemStepModel>(),
                        PerDiemType = this.perDiemType?.Type,
                    };
                    // StepOrder 0 and 1 are what StartSafeAsync looks up with First to tell the
                    // departure step from the return step when trips are reloaded.
                    var fromStep = new DailyAllowanceStepItem(this) { UniqueID = this.context.NewGuid(), StepOrder = 0 };
                    var toStep = new DailyAllowanceStepItem(this) { UniqueID = this.context.NewGuid(), StepOrder = 1 };
                    DateTime? date = null;
                    if (last != null)
                    {
                        copy(last.From, fromStep);
                        copy(last.To, toStep);
                        date = last.Date?.AddDays(1);
                    }

                    // The collection is bound to the UI, so the row is added on the main thread;
                    // StartSafeAsync also reaches this path through AddTrip.Execute.
                    this.InvokeOnMainThread(() =>
                    {
                        this.Trips.Add(new DailyAllowanceDayTripItem(this)
                        {
                            ExpensePerDiem = expensePerDiem,
                            From = fromStep,
                            To = toStep,
                            Date = date,
                            PlaceID = last?.PlaceID,
                            Location = last?.Location,
                            PlaceLabel = last?.PlaceLabel,
                            UtcOffset = last?.UtcOffset ?? 0,
                            AddressComponents = last?.AddressComponents,
                            DateFloatingLabel = obsario.Resources.obsarioApp.DATE,
                            OnDelete = this.onDelete,
                            UpdateCurrentLocation = this.UpdateCurrentLocation
                        });
                        // Adding a second trip turns on delete for both rows.
                        this.canDeleteTrips();
                        this.RaisePropertyChanged(() => Trips);
                    });
                });
            }
        }

        /// <summary>
        /// Copies display data only: UniqueID and StepOrder are left alone, so the new step keeps
        /// its own identity.
        /// </summary>
        private void copy(DailyAllowanceStepItem from, DailyAllowanceStepItem to)
        {
            to.Time = from.Time;
            to.PlaceID = from.PlaceID;
            to.PlaceLabel = from.PlaceLabel;
            // A fresh list is made so that editing the new step's components leaves the old step's
            // list untouched; a null source becomes an empty list.
            to.AddressComponents = from.AddressComponents != null ? new List<PerDiemAddressComponentModel>(from.AddressComponents) : new List<PerDiemAddressComponentModel>();
            to.UtcOffset = from.UtcOffset;
            to.HintTitle = from.HintTitle;
        }

        #endregion

        /// <summary>
        /// Rules are cleared and registered again on every run because trips can be added or
        /// deleted between runs; they are added while validation is disabled and turned back on
        /// before AllErrors is checked.
        /// </summary>
        public ICommand Validate
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    this.ClearAllValidation();
                    this.DisableValidation();
                    if (this.isDayTripNameRequired)
                    {
                        this.AddValidationFor(() => TripName)
                            .WithErrorProperty(() => TripNameErrors)
                            .Required();
                    }
                    foreach (var trip in this.Trips)
                    {
                        var fromItem = trip.From;
                        var toItem = trip.To;
                        this.AddValidationFor(trip, t => t.Date)
                            .WithErrorProperty(trip, t => t.DateErrors)
                            .Required();

                        var fromTimeEntry = this.AddValidationFor(trip.From, s => s.Time)
                            .WithErrorProperty(trip.From, t => t.TimeErrors)
                            .Required();
                        var toTimeEntry = this.AddValidationFor(trip.To, s => s.Time)
                            .WithErrorProperty(trip.To, t => t.TimeErrors)
                            .Required();
                        // Departure and return times bound each other, but only when the other
                        // time exists. With from at 09:00 and to at 08:00, from gets a maximum of
                        // 08:00 and to gets a minimum of 09:00, so both entries fall outside their
                        // bounds.
                        if (toItem.Time.HasValue)
                        {
                            fromTimeEntry.Max(toItem.Time.Value);
                        }
                        if (fromItem.Time.HasValue)
                        {
                            toTimeEntry.Min(fromItem.Time.Value);
                        }
                        this.AddValidationFor(trip, t => t.PlaceID)
                            .WithErrorProperty(trip, t => t.PlaceErrors)
                            .Required();
                    }
                    this.EnableValidation();
                    // Any real error stops here with a single alert, before any model is changed.
                    if (this.AllErrors.HasAnyRealError())
                    {
                        Acr.UserDialogs.UserDialogs.Instance.Alert(obsario.Resources.obsarioApp.DAILY_ALLOWANCE_EXPENSES_CALCULATE_REQUIRED_ERROR);
                        return;
                    }
                    List<ExpensePerDiemModel> expensePerDiems = new List<ExpensePerDiemModel>();
                    // The progress dialog is disposed when the using block ends, which is after
                    // the awaited background work has finished.
                    using (Acr.UserDialogs.UserDialogs.Instance.Progress(new ProgressDialogConfig { IsDeterministic = false, AutoShow = true, Title = string.Empty }))
                    {
                        // Model building and expense calculation run off the UI thread, and only
                        // ReturnResult is sent back to the main thread.
                        await Task.Run(() =>
                        {
                            foreach (var trip in this.Trips)
                            {
                                trip.ExpensePerDiem.Label = this.TripName;
                                // Steps are rebuilt from scratch on each run, so validating again
                                // does not stack duplicate steps.
                                trip.ExpensePerDiem.ExpensePerDiemSteps = new List<ExpensePerDiemStepModel>();
                                // Date and both times passed their Required rules above, so .Value
                                // is expected to be set. Each step date joins the trip's day with
                                // the step's time of day, so a 09:30 departure gives that day at
                                // 09:30:00.
                                var fromTime = trip.From.Time.Value;
                                // Both steps take their place, address, offset and coordinates
                                // from the trip itself, not from the step items; a trip without a
                                // location gets 0 for latitude and longitude.
                                trip.ExpensePerDiem.ExpensePerDiemSteps.Add(
                                    new ExpensePerDiemStepModel()
                                    {
                                        Date = new DateTime(trip.Date.Value.Year, trip.Date.Value.Month, trip.Date.Value.Day, fromTime.Hour, fromTime.Minute, fromTime.Second),
                                        AddressComponent = JsonConvert.SerializeObject(trip.AddressComponents),
                                        PlaceID = trip.PlaceID,
                                        PlaceLabel = trip.PlaceLabel,
                                        StepOrder = trip.From.StepOrder,
                                        UniqueID = trip.From.UniqueID,
                                        UtcOffset = trip.UtcOffset,
                                        Latitude = (decimal?)trip.Location?.Latitude ?? 0,
                                        Longitude = (decimal?)trip.Location?.Longitude ?? 0,
                                    });
                                var toTime = trip.To.Time.Value;
                                trip.ExpensePerDiem.ExpensePerDiemSteps.Add(
                                    new ExpensePerDiemStepModel()
                                    {
                                        Date = new DateTime(trip.Date.Value.Year, trip.Date.Value.Month, trip.Date.Value.Day, toTime.Hour, toTime.Minute, toTime.Second),
                                        AddressComponent = JsonConvert.SerializeObject(trip.AddressComponents),
                                        PlaceID = trip.PlaceID,
                                        PlaceLabel = trip.PlaceLabel,
                                        StepOrder = trip.To.StepOrder,
                                        UniqueID = trip.To.UniqueID,
                                        UtcOffset = trip.UtcOffset,
                                        Latitude = (decimal?)trip.Location?.Latitude ?? 0,
                                        Longitude = (decimal?)trip.Location?.Longitude ?? 0,
                                    });
                            }
                            // Keeps the models in trip order, and these same objects are the ones
                            // cached and returned.
                            expensePerDiems = this.Trips.Select(t => t.ExpensePerDiem).ToList();
                            // Returns one flat list of expenses, each tied to a step through
                            // StepUniqueID.
                            var expenses = this.dailyAllowanceManager.CalculateExpenses(
                                            this.PerDiemType,
                                            this.connectedUser.ID,
                                            this.Param.ReportID,
                                            this.Param.CategoryID,
                                            expensePerDiems);

                            foreach (var expensePerDiem in expensePerDiems)
                            {
                                foreach (var step in expensePerDiem.ExpensePerDiemSteps)
                                {
                                    // Each step gets the expenses whose StepUniqueID matches its
                                    // UniqueID; a step with no match gets an empty list.
                                    step.ExpensePerDiemExpenses = expenses.Where(e => e.StepUniqueID == step.UniqueID).ToList();
                                }
                            }
                            // The caller uses the returned key to pull the calculated per diems
                            // from TempCache.
                            var cacheKey = this.context.NewGuid();
                            TempCache.Push(cacheKey, expensePerDiems);
                            this.InvokeOnMainThread(() =>
                            {
                                this.ReturnResult(new NavigationResult
                                {
                                    ExpensePerDiemsCacheKey = cacheKey,
                                    CategoryID = this.Param.CategoryID,
                                });
                            });
                        });
                    }
                });
            }
        }

        #region Init

        /// <summary>
        /// Sets the page title and the backing field of the description hint; StartSafeAsync may
        /// replace the hint later through the DescriptionHint property.
        /// </summary>
        public override void Prepare()
        {
            this.Title = obsario.Resources.obsarioApp.DAILY_ALLOWANCE_DAY_TRIP;

            this._DescriptionHint = obsario.Resources.obsarioApp.BUSINESS_TRIP_NAME;
        }

        /// <summary>
        /// The per diem type is resolved first, because the blank-trip path at the end runs
        /// AddTrip, which reads it.
        /// </summary>
        protected override void StartSafeAsync()
        {
            // Without a cache key, the calculation falls back to the "ClassicRule" type.
            if (this.Param.PerDiemTypeCacheKey != null)
            {
                this.perDiemType = TempCache.Pull<DailyAllowanceTypeSelected>(this.Param.PerDiemTypeCacheKey);
            }
            else
            {
                this.perDiemType = new DailyAllowanceTypeSelected
                {
                    Type = "ClassicRule"
                };
            }

            this.tracer.Debug("get category");
            var category = this.categManager.GetCategory(this.Param.CategoryID);
            if (category != null)
            {
                // The translated hint is used only when it is non-empty and differs from the code,
                // that is, when a translation was actually found.
                var translation = this.appManager.Translate(category.TradCodeHint);
                if (!string.IsNullOrEmpty(translation) && translation != category.TradCodeHint)
                {
                    this.DescriptionHint = translation;
                }
                // The trip name is required only when the category sets "Always".
                this.isDayTripNameRequired = category.BusinessTripNameRequiredType == "Always";
            }

            // A cache key takes precedence over stored IDs; with neither, a single blank trip is
            // created.
            if (!string.IsNullOrEmpty(this.Param.ExpensePerDiemsCacheKey) || !string.IsNullOrEmpty(this.Param.ExpensePerDiemIDs))
            {
                List<ExpensePerDiemModel> expensePerDiems;
                if (!string.IsNullOrEmpty(this.Param.ExpensePerDiemsCacheKey))
                {
                    expensePerDiems = TempCache.Pull<List<ExpensePerDiemModel>>(this.Param.ExpensePerDiemsCacheKey);
                }
                else
                {
                    // IDs arrive as a JSON array of integers.
                    var expensePerDiemIDs = JsonConvert.DeserializeObject<List<int>>(this.Param.ExpensePerDiemIDs);

                    expensePerDiems = this.dailyAllowanceManager.GetExpensePerDiems(expensePerDiemIDs);
                }
                this.Trips = new ObservableCollection<DailyAllowanceDayTripItem>();
                foreach (var expensePerDiem in expensePerDiems)
                {
                    // TripName ends up as the last per diem's label; Validate writes this one name
                    // back to every per diem.
                    this.TripName = expensePerDiem.Label;
                    // First throws when no step has order 0, so a per diem without a departure
                    // step stops the load.
                    var fromStep = expensePerDiem.ExpensePerDiemSteps.First(s => s.StepOrder == 0);
                    var fromItem = new DailyAllowanceStepItem(this)
                    {
                        UniqueID = fromStep.UniqueID,
                        StepOrder = fromStep.StepOrder,
                        Date = fromStep.Date,
                        PlaceID = fromStep.PlaceID,
                        PlaceLabel = fromStep.PlaceLabel,
                        UtcOffset = fromStep.UtcOffset,
                        Time = fromStep.Date,
                        OnDelete = this.onDelete,
                        Location = new CoordinateEx((double)fromStep.Latitude, (double)fromStep.Longitude),
                    };
                    // AddressComponent may hold a JSON list of component objects or a list of
                    // plain strings; the catch path wraps each string as a component Name, and a
                    // failure there propagates.
                    try
                    {
                        fromItem.AddressComponents = JsonConvert.DeserializeObject<List<PerDiemAddressComponentModel>>(fromStep.AddressComponent);
                    }
                    catch
                    {
                        var l = JsonConvert.DeserializeObject<List<string>>(fromStep.AddressComponent);
                        fromItem.AddressComponents = l.Select(ac => new PerDiemAddressComponentModel { Name = ac}).ToList();
                    }
                    var toStep = expensePerDiem.ExpensePerDiemSteps.First(s => s.StepOrder == 1);
                    var toItem = new DailyAllowanceStepItem(this)
                    {
                        UniqueID = toStep.UniqueID,
                        StepOrder = toStep.StepOrder,
                        Date = toStep.Date,
                        PlaceID = toStep.PlaceID,
                        PlaceLabel = toStep.PlaceLabel,
                        UtcOffset = toStep.UtcOffset,
                        Time = toStep.Date,
                        OnDelete = this.onDelete,
                        Location = new CoordinateEx((double)toStep.Latitude, (double)toStep.Longitude),
                };
                    try
                    {
                        toItem.AddressComponents = JsonConvert.DeserializeObject<List<PerDiemAddressComponentModel>>(toStep.AddressComponent);
                    }
                    catch
                    {
                        var l = JsonConvert.DeserializeObject<List<string>>(toStep.AddressComponent);
                        toItem.AddressComponents = l.Select(ac => new PerDiemAddressComponentModel { Name = ac }).ToList();
                    }
                    // The trip's date, place and address come from the return step, which is the
                    // step whose time is also kept in To.
                    var item = new DailyAllowanceDayTripItem(this)
                    {
                        ExpensePerDiem = expensePerDiem,
                        From = fromItem,
                        To = toItem,
                        Date = toStep.Date,
                        DateFloatingLabel = obsario.Resources.obsarioApp.DATE,
                        OnDelete = this.onDelete,
                        PlaceID = toStep.PlaceID,
                        PlaceLabel = toStep.PlaceLabel,
                        UtcOffset = toStep.UtcOffset,
                        Location = new CoordinateEx((double)toStep.Latitude, (double)toStep.Longitude),
                        UpdateCurrentLocation = this.UpdateCurrentLocation,
                        CanDelete = this.Trips.Count() > 1,
                    };
                    try
                    {
                        item.AddressComponents = JsonConvert.DeserializeObject<List<PerDiemAddressComponentModel>>(toStep.AddressComponent);
                    }
                    catch
                    {
                        var l = JsonConvert.DeserializeObject<List<string>>(toStep.AddressComponent);
                        item.AddressComponents = l.Select(ac => new PerDiemAddressComponentModel { Name = ac }).ToList();
                    }
                    this.Trips.Add(item);
                }
                this.canDeleteTrips();
            }
            else
            {
                this.Trips = new ObservableCollection<DailyAllowanceDayTripItem>();
                this.AddTrip.Execute(null);
            }
        }

        /// <summary>
        /// Delete is offered only while more than one trip exists: one trip gives false, two give
        /// true on both, so the list can never be emptied.
        /// </summary>
        private void canDeleteTrips()
        {
            var canDelete = this.Trips.Count() > 1;
            foreach(var trip in this.Trips)
            {
                trip.CanDelete = canDelete;
            }
        }

        /// <summary>
        /// Runs from a row's Delete command with that row as sender; deleting down to one trip
        /// turns off the remaining row's delete.
        /// </summary>
        private void onDelete(object sender, EventArgs e)
        {
            var t = (DailyAllowanceDayTripItem) sender;
            this.Trips.Remove(t);
            
            this.canDeleteTrips();
            // Raised in addition to the collection's own change event, matching what AddTrip does
            // after adding.
            this.RaisePropertyChanged(()=>Trips);
        }

        #endregion

    }
}
