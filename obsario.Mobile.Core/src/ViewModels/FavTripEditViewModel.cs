/*
 * Edits one favourite trip. Prepare clears the cached trip and distance text and picks the unit
 * label. StartSafeAsync then either loads the trip by FavTripID or builds a new one. The bound
 * properties write straight into the shared favtrip model, with Distance kept as text in its own
 * field and parsed into the model's decimal. A map route can fill the trip and attach a receipt
 * document, which marks it as map-sourced and locks editing until the user confirms manual
 * changes. Save and delete both hand back a NavigationResult carrying the trip ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ValidationRules;
using obsario.Mobile.Core.ViewModels.Expense;
using obsario.Provider;
using obsario.Resources;
using telveTor.MvvmCross.Validator;
using telveTor.MvvmCross.Validator.Extensions;
using obsario.common.Helpers;

using MvvmCross.Commands;
using Acr.UserDialogs;
using ZendaNoFramework;

namespace obsario.Mobile.Core.ViewModels
{
    public class FavTripEditViewModel : BaseViewModel<FavTripEditViewModel.NavigationParameter, FavTripEditViewModel.NavigationResult>
    {
        #region Members
        [InjectField]
        private IAppManager appManager;
        [InjectField]
        private IUserManager userManager;
        [InjectField]
        private IDocumentManager documentManager;

        #endregion

        #region Validators
        public IValidationErrors NameErrors { get; set; }
        public string Name
        {
            get => favtrip?.Name;
            set
            {
                // The setter assumes favtrip exists, which StartSafeAsync ensures; only the
                // getters tolerate a null trip.
                favtrip.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }
        public IValidationErrors DepartureErrors { get; set; }
        public string Departure
        {
            get => favtrip?.Departure;
            set
            {
                favtrip.Departure = value;
                RaisePropertyChanged(() => Departure);
            }
        }
        public IValidationErrors ArrivalErrors { get; set; }
        public string Arrival
        {
            get => favtrip?.Arrival;
            set
            {
                favtrip.Arrival = value;
                RaisePropertyChanged(() => Arrival);
            }
        }
        public IValidationErrors DistanceErrors { get; set; }

        /// <summary>
        /// Holds the text as typed, kept apart from the model's decimal; null means it has not yet
        /// been read from the trip.
        /// </summary>
        private string _distance;
        public string Distance
        {
            // The first read after loading converts the stored decimal (12.5 becomes "12.5") and
            // caches it; while favtrip is null the result stays null and nothing is cached.
            get => _distance ?? (_distance = favtrip?.Distance.ToString());
            set
            {
                _distance = value;
                // Empty or unparseable text stores 0 in the model, while this field keeps what was
                // typed.
                favtrip.Distance = DecimalHelper.ToDecimal(value).GetValueOrDefault();
                RaisePropertyChanged(() => Distance);
            }
        }

        /// <summary>
        /// Filled in Prepare from the connected user's UseKM flag.
        /// </summary>
        private string _DistanceUnit = string.Empty;
        public string DistanceUnit
        {
            get => _DistanceUnit;
            set
            {
                _DistanceUnit = value;
                RaisePropertyChanged(() => DistanceUnit);
            }
        }

        /// <summary>
        /// Source is set to 1 after a map route creates a receipt and to 0 when the user chooses
        /// manual editing; any other value counts as not certified.
        /// </summary>
        public bool IsGoogleCertified => favtrip?.Source == 1;

        /// <summary>
        /// Inverse of IsGoogleCertified; for a map-sourced trip, ModifyManually is the way back to
        /// true.
        /// </summary>
        public bool IsEditionEnabled => !IsGoogleCertified;

        #endregion

        #region Fields

        /// <summary>
        /// The trip being edited; it is null between Prepare and StartSafeAsync, and every setter
        /// above writes into it.
        /// </summary>
        private FavTripModel favtrip;


        #endregion

        #region Constructor

        public FavTripEditViewModel()
        {
            // Prepare disables validation, and it is switched on by StartSafeAsync for an existing
            // trip or by onSave, so a new blank form is not flagged on open.
            AddValidationFor(() => Name)
                .WithErrorProperty(() => NameErrors)
                .Required();
            AddValidationFor(() => Arrival)
                .WithErrorProperty(() => ArrivalErrors)
                .Required();
            AddValidationFor(() => Departure)
                .WithErrorProperty(() => DepartureErrors)
                .Required();
            // Distance needs both a value and a positive amount.
            AddValidationFor(() => Distance)
                .WithErrorProperty(() => DistanceErrors)
                .Required()
                .Positive();
        }

        #endregion

        #region Commands
        /// <summary>
        /// Each read of a command property builds a fresh MvxCommand around its handler.
        /// </summary>
        public virtual ICommand Save
        {
            get { return new MvxCommand(onSave); }
        }

        public virtual ICommand Delete
        {
            get { return new MvxCommand(onDelete); }
        }

        public virtual ICommand OpenMaps
        {
            get { return new MvxCommand(onClickOpenMaps); }
        }

        public virtual ICommand ModifyManually
        {
            get { return new MvxCommand(onClickModifyManually); }
        }

        public virtual ICommand DisabledFieldClick
        {
            get { return new MvxCommand(onClickDisabledField); }
        }
        #endregion

        public override void Prepare()
        {
            // Prepare runs before StartSafeAsync and drops state left from an earlier trip, so the
            // Distance cache is rebuilt from the next one.
            DisableValidation();
            Title = appManager.Translate("FAVORITES_TRIPS");
            favtrip = null;
            _distance = null;
            // The unit label is resolved once per preparation, so a later change to UseKM does not
            // update it.
            _DistanceUnit = appManager.Translate((DC.Resolve<In2fContext>() as MobileContext).Me.UseKM ? "KM" : "MILES");
        }

        protected override void StartSafeAsync()
        {
            // A missing parameter or an ID of 0 or less means creating a new trip.
            if (Param != null && Param.FavTripID > 0)
            {
                favtrip = userManager.GetFavoriteTrip(Param.FavTripID);
                EnableValidation();
            }
            else
            {
                favtrip = new FavTripModel();
                // A new trip gets a fresh unique ID and a UTC creation date, and its numeric ID is
                // left to the model; onDelete treats only an ID above 0 as stored.
                favtrip.UniqueID = DC.Resolve<In2fContext>().NewGuid();
                favtrip.CreationDate = DateTime.Now.ToUniversalTime();
                // Empty text rather than null stops the Distance getter from showing the model's
                // default amount.
                _distance = string.Empty;
            }

            // Both lock flags depend on favtrip.Source, so they are raised on the view thread once
            // the trip is set.
            RunOnView(() => {
                RaisePropertyChanged(() => IsGoogleCertified);
                RaisePropertyChanged(() => IsEditionEnabled);
            });

            // Both branches reach this, so the validation state is recorded after the trip is in
            // place.
            SaveValidationState();
        }

        #region Commands
        private void onSave()
        {
            // Switching validation on here flags a new trip's empty fields before the error check.
            EnableValidation();

            // Any real error leaves the page open with its messages and nothing saved.
            if (AllErrors.HasAnyRealError())
            {
                return;
            }

            try
            {
                userManager.SaveTrip(favtrip);
                // Sync is requested only after a successful save, and the returned ID is read from
                // the model after SaveTrip.
                RequestSync();
                ReturnResult(new NavigationResult() { Result = ViewModelResult.Ok, FavTripID = favtrip.ID });
            }
            catch (Exception ex)
            {
                // On failure the exception is logged and handled and the page stays open.
                LogSelf();
                ex.HandleException(true);
            }
        }

        private void onDelete()
        {
            if (favtrip.ID > 0)
            {
                // Only a stored trip gets a confirmation and a delete, with the trip name put in
                // place of {{name}} in the message; an unsaved trip is just closed with no result.
                UserDialogs.Instance.Confirm(new ConfirmConfig
                {
                    CancelText = appManager.Translate("CANCEL"),
                    OkText = appManager.Translate("DELETE"),
                    Message = appManager.Translate("FAVORITES_TRIPS_DELETE_MESSAGE").Replace("{{name}}", Name),
                    OnAction = r => { if (r) delete(); }
                });
            }
            else
            {
                Close(this);
            }
        }

        private void delete()
        {
            try
            {
                userManager.DeleteFavTrip(new FavTripIDModel() { ID = favtrip.ID });
                RequestSync();
                // The caller receives Delete together with the removed trip's ID.
                ReturnResult(new NavigationResult() { Result = ViewModelResult.Delete, FavTripID = favtrip.ID });
            }
            catch (Exception ex)
            {
                LogSelf();
                ex.HandleException(true);
            }
        }

        private void onClickDisabledField()
        {
            // Shown when a locked field is tapped, as a warning-coloured toast.
            CoreHelper.ToastOBSARIOCustom(UserDialogs.Instance,
                new ToastConfig(CoreHelper.MobileStrings("FAVORITE_TRIP_DISABLED_FIELD"))
                {
                    BackgroundColor = CoreHelper.FromHex(CoreHelper.ColorWarning),
                    Duration = ToastConfig.DefaultDuration
                });
        }

        private void onClickModifyManually()
        {

            UserDialogs.Instance.Confirm(new ConfirmConfig
            {
                CancelText = appManager.Translate("CANCEL"),
                OkText = appManager.Translate("CONTINUE"),
                Message = appManager.Translate("FAVORITE_TRIP_MAPS_WARNING"),
                OnAction = r =>
                {
                    if (r)
                    {
                        // Confirming drops the map link: with Source 0 and no document ID, both
                        // lock flags flip and the fields unlock.
                        favtrip.Source = 0;
                        favtrip.DocumentID = null;

                        InvokeOnMainThread(() =>
                        {
                            RaisePropertyChanged(() => IsGoogleCertified);
                        });
                        InvokeOnMainThread(() =>
                        {
                            RaisePropertyChanged(() => IsEditionEnabled);
                        });
                    }
                }
            });
        }

        private void onClickOpenMaps()
        {
            // Opens the map screen and passes its result to onMapResultAsync.
            this.ShowViewModelForResult<MapViewModel, MapViewModel.NavigationResult>(onMapResultAsync);
        }

        private async void onMapResultAsync(MapViewModel.NavigationResult result)
        {
            // A map result other than Ok changes nothing.
            if (result.Result != ViewModelResult.Ok)
                return;

            // The route fields are filled first, so they keep the map values even if the receipt
            // request fails; First and Last need Steps to hold at least one entry.
            Distance = result.Distance.ToString();
            Departure = result.Steps.First();
            Arrival = result.Steps.Last();

            ConnectedUser cu = DC.Resolve<ConnectedUser>();
            DocumentModel receipt = null;

            try
            {
                // The receipt gets the distance multiplied by 1000 and truncated (12.3456 becomes
                // 12345), and a missing company ID is sent as 0.
                receipt = await documentManager.AddReceipt(result.Steps, (int)(result.Distance * 1000), result.MapStream.OriginalString, cu.CompanyID.GetValueOrDefault(), result.IsRoundTrip, cu.ID, "FavTrips");
            }
            catch(Exception )
            {
                // Any failure is reported as a network error and returns early, leaving Source and
                // DocumentID as they were so the trip stays editable.
                UserDialogs.Instance.Alert(new AlertConfig
                {
                    OkText = obsarioApp.OK,
                    Title = ErrorMessages.NetworkUnreachable,
                    Message = MobileStrings.MAPS_GET_STATIC_ERROR_MESSAGE
                });
                return;
            }

            // Linking the receipt and setting Source to 1 locks the trip as map-sourced.
            favtrip.DocumentID = receipt.ID;
            favtrip.Source = 1;

            RunOnView(() => {
                RaisePropertyChanged(() => IsGoogleCertified);
            });
            RunOnView(() => {
                RaisePropertyChanged(() => IsEditionEnabled);
            });
        }
        #endregion

        #region ViewModels

        public class NavigationParameter
        {
            public string messageId { get; set; }
            public int FavTripID { get; set; }

            public NavigationParameter() { }
        }

        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }

            public int FavTripID { get; set; }

            public NavigationResult() { }
        }
        #endregion
    }
}
