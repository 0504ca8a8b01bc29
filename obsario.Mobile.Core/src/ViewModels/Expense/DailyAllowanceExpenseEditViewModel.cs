/*
 * Abstract base for a per-diem (daily allowance) expense edit screen; each concrete subclass
 * supplies PerDiemType. PlaceItem holds one place picked on the place search screen and keeps a
 * back reference to this view model, which it uses to open that screen and to read the current
 * location. DailyAllowanceStepItem adds a date, a time and a border-crossing date and time to a
 * place. It combines each date and time into a local DateTime and turns that into UTC with the
 * place's offset. Before a search starts, a place may run its UpdateCurrentLocation callback; the
 * view model's own UpdateCurrentLocation publishes CurrentLocationMessage on the messenger hub.
 */
using ZendaNoFramework;
using GoogleApi.Entities.Common;
using GoogleApi.Entities.Maps.Common;
using MvvmCross.Commands;
using obsario.common;
using obsario.Manager;
using obsario.Mobile.Core.Helpers;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;
using telveTor.MvvmCross.Validator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using TinyMessenger;
using Encoding = System.Text.Encoding;

namespace obsario.Mobile.Core.ViewModels.Expense
{
    public abstract class DailyAllowanceExpenseEditViewModel : BaseViewModel<DailyAllowanceExpenseEditViewModel.NavigationParameter, DailyAllowanceExpenseEditViewModel.NavigationResult>
    {
        /// <summary>
        /// Input received when this screen is opened.
        /// </summary>
        public class NavigationParameter
        {
            public string messageId { get; set; }
            public int CategoryID { get; set; }
            public int ReportID { get; set; }
            public string ReportUniqueID { get; set; }
            public string ExpensePerDiemIDs { get; set; }

            public string ExpensePerDiemsCacheKey { get; set; }
            public string PerDiemTypeCacheKey { get; set; }
        }
        /// <summary>
        /// Output handed back to the screen that opened this one.
        /// </summary>
        public class NavigationResult
        {
            public string ExpensePerDiemsCacheKey { get; set; }
            public int CategoryID { get; set; }
        }

        /// <summary>
        /// None of these injected fields is assigned in the code shown here, so they hold values
        /// only once injection has filled them.
        /// </summary>
        [InjectField]
        protected ConnectedUser connectedUser;
        [InjectField]
        protected IDailyAllowanceManager dailyAllowanceManager;
        [InjectField]
        protected In2fContext context;
        [InjectField]
        protected ITinyMessengerHub messengerHub;
        [InjectField]
        protected ICategoryManager categManager;
        [InjectField]
        protected IAppManager appManager;

        /// <summary>
        /// Carries nothing beyond its sender; UpdateCurrentLocation publishes it with
        /// obsarioApp.MAPS_CURRENT_LOCATION as the sender.
        /// </summary>
        public class CurrentLocationMessage : TinyMessageBase
        {
            public CurrentLocationMessage(object sender) : base(sender)
            {
            }
        }

        /// <summary>
        /// Abstract, so every concrete subclass has to say which per-diem type it edits.
        /// </summary>
        public abstract DailyAllowanceTypeSelected PerDiemType { get; }
        /// <summary>
        /// PlaceSearch passes CurrentLocation to the search screen only when this flag is true and
        /// CurrentLocation is not null.
        /// </summary>
        public bool CurrentLocationEnabled { get; set; }
        public CoordinateEx CurrentLocation { get; set; }

        /// <summary>
        /// One place field, bound to the view and filled from the result of the place search
        /// screen.
        /// </summary>
        public class PlaceItem : MvxValidationViewModel
        {
            public DailyAllowanceExpenseEditViewModel Parent { get; }
            public PlaceItem(DailyAllowanceExpenseEditViewModel viewModel)
            {
                Parent = viewModel;
            }

            /// <summary>
            /// Optional hook that PlaceSearch runs before it navigates; it may be left null.
            /// </summary>
            public Action UpdateCurrentLocation { get; set; }
            public string PlaceLabel
            {
                get { return placeLabel; }
                set { placeLabel = value; RaisePropertyChanged(nameof(PlaceLabel)); }
            }
            public IValidationErrors PlaceErrors { get; set; }

            public string PlaceID
            {
                get { return placeID; }
                set { placeID = value; RaisePropertyChanged(nameof(PlaceID)); }
            }

            public List<PerDiemAddressComponentModel> AddressComponents
            {
                get { return addressComponents; }
                set { addressComponents = value; RaisePropertyChanged(nameof(AddressComponents)); }
            }

            public string PlaceFloatingLabel
            {
                get { return placeFloatingLabel; }
                set { placeFloatingLabel = value; RaisePropertyChanged(nameof(PlaceFloatingLabel)); }
            }

            /// <summary>
            /// Offset in minutes. DailyAllowanceStepItem subtracts it from local times to get UTC.
            /// </summary>
            public int UtcOffset
            {
                get { return utcOffset; }
                set { utcOffset = value; RaisePropertyChanged(nameof(UtcOffset)); }
            }

            public CoordinateEx Location
            {
                get { return location; }
                set { location = value; RaisePropertyChanged(nameof(Location)); }
            }

            /// <summary>
            /// Each read of this property builds a new command instance.
            /// </summary>
            public ICommand PlaceSearch
            {
                get
                {
                    return new MvxCommand(() =>
                    {
                        try
                        {
                            // Any exception from the hook is caught and ignored, so a failure here
                            // never stops the search screen from opening.
                            UpdateCurrentLocation?.Invoke();
                        }
                        catch (System.Exception e)
                        {
                        }
                        // The current PlaceID is passed along so the search screen can start from
                        // the place already chosen.
                        BasePlaceSearchListViewModel.NavigationParameter param = new BasePlaceSearchListViewModel.NavigationParameter
                        {
                            PlaceID = PlaceID,
                        };

                        if (Parent.CurrentLocationEnabled && Parent.CurrentLocation != null)
                        {
                            // The coordinates are passed to the search screen as text.
                            param.CurrentLocationLatitude = Parent.CurrentLocation.Latitude.ToString();
                            param.CurrentLocationLongitude = Parent.CurrentLocation.Longitude.ToString();
                        }

                        // The selection comes back through OnPlaceIsSelected; nothing changes on
                        // this item if the search returns no result.
                        Parent.ShowViewModelForResult<PlaceSearchSelectViewModel, BasePlaceSearchListViewModel.NavigationParameter, BasePlaceSearchListViewModel.NavigationResult>(param, OnPlaceIsSelected);
                    });
                }
            }

            /// <summary>
            /// Copies the chosen place into this item. Each address component is mapped to a
            /// PerDiemAddressComponentModel whose Types are turned into strings. PlaceLabel is set
            /// last and OnPlaceSelected is raised only after every field is written, so handlers
            /// see a complete place.
            /// </summary>
            protected void OnPlaceIsSelected(BasePlaceSearchListViewModel.NavigationResult result)
            {
                Location = result.Location;
                PlaceID = result.PlaceID;
                AddressComponents = result.AddressComponent.Select(a => new PerDiemAddressComponentModel
                {
                    Name = a.LongName,
                    ShortName = a.ShortName,
                    Types = a.Types.Select(t => t.ToString()).ToList(),
                }).ToList();
                UtcOffset = result.UtcOffset;
                PlaceLabel = result.PlaceName;
                RaisePropertyChanged("PlaceLabel");
                // The handler receives null event arguments; the item itself is the sender.
                OnPlaceSelected?.Invoke(this, null);
            }

            /// <summary>
            /// A settable delegate property rather than an event, so assigning it replaces any
            /// earlier handler.
            /// </summary>
            public EventHandler OnPlaceSelected { get; set; }

            public EventHandler OnDelete { get; set; }

            // variables definition
            private string placeLabel;
            private string placeID;
            private List<PerDiemAddressComponentModel> addressComponents;
            private string placeFloatingLabel;
            private int utcOffset;
            private CoordinateEx location;
        }

        /// <summary>
        /// One step of the trip: a place plus the date and time it is reached, with an optional
        /// border-crossing date and time.
        /// </summary>
        public class DailyAllowanceStepItem : PlaceItem
        {
            public DailyAllowanceStepItem(DailyAllowanceExpenseEditViewModel viewModel) : base(viewModel)
            {
            }

            public string HintTitle
            {
                get { return hintTitle; }
                set { hintTitle = value; RaisePropertyChanged(nameof(HintTitle)); }
            }

            public bool CanDelete
            {
                get { return canDelete; }
                set { canDelete = value; RaisePropertyChanged(nameof(CanDelete)); }
            }

            public IValidationErrors TimeErrors { get; set; }

            /// <summary>
            /// The getter moves the stored time onto Date's day and keeps only hours and minutes.
            /// For example, with Date on day D and a stored time of 09:30:45 on another day, it
            /// stores and returns D at 09:30:00. This write changes the backing field without
            /// raising PropertyChanged.
            /// </summary>
            public DateTime? Time
            {
                get
                {
                    if (date != null && time != null && time.Value.Date != Date)
                    {
                        time = new DateTime(date.Value.Year, date.Value.Month, date.Value.Day, time.Value.Hour, time.Value.Minute, 0);
                    }
                    return time;
                }
                set { time = value; RaisePropertyChanged("Time"); }
            }

            public IValidationErrors BorderCrossingTimeErrors { get; set; }

            public DateTime? BorderCrossingTime
            {
                // When the stored border-crossing time's day differs from Date, it is rebuilt on
                // BorderCrossingDate's day with seconds dropped; otherwise it is returned
                // unchanged.
                get
                {
                    if (borderCrossingDate != null && borderCrossingTime != null && borderCrossingTime.Value.Date != Date)
                    {
                        borderCrossingTime = new DateTime(borderCrossingDate.Value.Year, borderCrossingDate.Value.Month, borderCrossingDate.Value.Day, borderCrossingTime.Value.Hour, borderCrossingTime.Value.Minute, 0);
                    }
                    return borderCrossingTime;
                }
                set { borderCrossingTime = value; RaisePropertyChanged("BorderCrossingTime"); }
            }

            /// <summary>
            /// Position of this step within the trip.
            /// </summary>
            public int StepOrder
            {
                get { return stepOrder; }
                set { stepOrder = value; RaisePropertyChanged(nameof(StepOrder)); }
            }
            
            public string UniqueID
            {
                get { return uniqueID; }
                set { uniqueID = value; RaisePropertyChanged(nameof(UniqueID)); }
            }
            public IValidationErrors DateErrors { get; set; }

            /// <summary>
            /// The getter strips the time of day. The setter also raises Time, because Time's
            /// getter depends on the stored date.
            /// </summary>
            public DateTime? Date
            {
                get { return date?.Date; }
                set { date = value; RaisePropertyChanged("Date"); RaisePropertyChanged("Time"); }
            }

            public IValidationErrors BorderCrossingDateErrors { get; set; }

            /// <summary>
            /// The setter also raises BorderCrossingTime, since that getter reads the stored
            /// border-crossing date.
            /// </summary>
            public DateTime? BorderCrossingDate
            {
                get { return borderCrossingDate?.Date; }
                set { borderCrossingDate = value; RaisePropertyChanged("BorderCrossingDate"); RaisePropertyChanged("BorderCrossingTime"); }
            }

            public string DateFloatingLabel
            {
                get { return dateFloatingLabel; }
                set { dateFloatingLabel = value; RaisePropertyChanged(nameof(DateFloatingLabel)); }
            }

            public string BorderCrossingDateFloatingLabel
            {
                get { return borderCrossingDateFloatingLabel; }
                set { borderCrossingDateFloatingLabel = value; RaisePropertyChanged(nameof(BorderCrossingDateFloatingLabel)); }
            }

            public string BorderCrossingTimeFloatingLabel
            {
                get { return borderCrossingTimeFloatingLabel; }
                set { borderCrossingTimeFloatingLabel = value; RaisePropertyChanged(nameof(BorderCrossingTimeFloatingLabel)); }
            }

            public string TimeFloatingLabel
            {
                get { return timeFloatingLabel; }
                set { timeFloatingLabel = value; RaisePropertyChanged(nameof(TimeFloatingLabel)); }
            }

            /// <summary>
            /// Local moment minus the place's offset. For example, 10:00 local with UtcOffset 120
            /// gives 08:00 UTC. Null when Date is null.
            /// </summary>
            public DateTime? UtcDateTime
            {
                get
                {
                    return DateTime?.AddMinutes(-UtcOffset);
                }
            }
            /// <summary>
            /// Combines Date with the hours and minutes of Time. A Date without a Time gives
            /// midnight of that day; with no Date the result is null, even if a Time is set.
            /// </summary>
            public DateTime? DateTime
            {
                get
                {
                    if (Date != null)
                    {
                        if (Time != null)
                        {
                            return new DateTime(Date.Value.Year, Date.Value.Month, Date.Value.Day, Time.Value.Hour, Time.Value.Minute, 0);
                        }
                        return new DateTime(Date.Value.Year, Date.Value.Month, Date.Value.Day);
                    }
                    return null;
                }
            }

            /// <summary>
            /// Uses the step's single UtcOffset, the same one applied to the arrival time.
            /// </summary>
            public DateTime? BorderCrossingUtcDateTime
            {
                get
                {
                    return BorderCrossingDateTime?.AddMinutes(-UtcOffset);
                }
            }
            /// <summary>
            /// Follows the same rules as DateTime, but uses the border-crossing date and time.
            /// </summary>
            public DateTime? BorderCrossingDateTime
            {
                get
                {
                    if (BorderCrossingDate != null)
                    {
                        if (BorderCrossingTime != null)
                        {
                            return new DateTime(BorderCrossingDate.Value.Year, BorderCrossingDate.Value.Month, BorderCrossingDate.Value.Day, BorderCrossingTime.Value.Hour, BorderCrossingTime.Value.Minute, 0);
                        }
                        return new DateTime(BorderCrossingDate.Value.Year, BorderCrossingDate.Value.Month, BorderCrossingDate.Value.Day);
                    }
                    return null;
                }
            }

            /// <summary>
            /// Lets the view show or hide the border-crossing fields.
            /// </summary>
            public bool ShowBorderCrossingDate
            {
                get { return showBorderCrossingDate; }
                set { showBorderCrossingDate = value; RaisePropertyChanged(nameof(ShowBorderCrossingDate)); }
            }


            /// <summary>
            /// Calls OnDelete directly, so a handler must be assigned before this command runs.
            /// </summary>
            public ICommand Delete
            {
                get
                {
                    return new MvxCommand(() =>
                    {
                        OnDelete(this, null);
                    });
                }
            }

            // variables definition
            private string hintTitle;
            private bool canDelete;
            private DateTime? time;
            private DateTime? borderCrossingTime;
            private int stepOrder;
            private string uniqueID;
            private DateTime? date;
            private DateTime? borderCrossingDate;
            private string dateFloatingLabel;
            private string borderCrossingDateFloatingLabel;
            private string borderCrossingTimeFloatingLabel;
            private string timeFloatingLabel;
            private bool showBorderCrossingDate;
        }

        private string tripName;
        /// <summary>
        /// Asks for a fresh position. It only publishes the message; whatever subscribes to it is
        /// expected to update CurrentLocation.
        /// </summary>
        public void UpdateCurrentLocation()
        {
            messengerHub.Publish(new CurrentLocationMessage(obsarioApp.MAPS_CURRENT_LOCATION));
        }
        public IValidationErrors TripNameErrors { get; set; }

        /// <summary>
        /// Starts each opening of the screen with an empty trip name.
        /// </summary>
        public override void Prepare()
        {
            TripName = string.Empty;
        }

        protected string _DescriptionHint;
        public string DescriptionHint
        {
            get { return _DescriptionHint; }
            set
            {
                _DescriptionHint = value;
                RaisePropertyChanged(() => DescriptionHint);
            }
        }
        public string TripName
        {
            get => tripName;
            set
            {
                tripName = value;
                RaisePropertyChanged(nameof(TripName));
            }
        }
    }
}
