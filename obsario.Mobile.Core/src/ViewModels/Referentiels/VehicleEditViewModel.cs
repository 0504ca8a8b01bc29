/*
 * Drives the screen for creating or editing a vehicle. Prepare loads the lookup lists and labels
 * and resets state. StartSafeAsync then either loads the vehicle given by
 * NavigationParameter.VehicleID or builds a new one with defaults, picks the matching combo items
 * and builds validation. Most bound properties write straight into the shared private vehicle
 * model, and the selection setters chain into onVehiclePersoChanged, onVehicleUsableChanged and
 * onMethodeCalculChanged. Those handlers toggle the visible sections and keep type, grantings,
 * barem, reimbursement type and currency consistent. The company's personal-vehicle settings, the
 * user's permissions and the CanCreateVehicle parameter decide which types may be chosen and which
 * fields are editable, while Save, Delete and Export persist, remove or report on the vehicle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using System.Windows.Input;
using obsario.Exceptions;
using ZendaNoFramework;
using telveTor.MvvmCross;
using obsario.Mobile.Core.Helpers;
using MvvmCross.Commands;
using telveTor.MvvmCross.Validator;
using obsario.Mobile.Core.ValidationRules;
using obsario.common.Helpers;
using obsario.Model;
using obsario.Provider;
using obsario.Resources;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class VehicleEditViewModel : BaseViewModel<VehicleEditViewModel.NavigationParameter, VehicleEditViewModel.NavigationResult> {

        [InjectField] private ConnectedUser connectedUser;
        [InjectField] private Manager.IAppManager appManager;
        [InjectField] private Manager.IVehicleManager vehicleManager;
        [InjectField] private obsario.Provider.ICompanyProvider companyProvider;

        /// <summary>
        /// Resolved again on every read; a user with no CompanyID looks up company 0. Only
        /// onMethodeCalculChanged reads it, for the fixed-rate currency.
        /// </summary>
        private CompanyModel userCompany => appManager.GetCompany(connectedUser.CompanyID ?? 0);

        #region Public properties
        
        public IValidationErrors MarqueErrors { get; set; }
        /// <summary>
        /// The text setters below write straight into vehicle, so they may only run once
        /// StartSafeAsync has created or loaded it; the getters return null while vehicle is null
        /// after Prepare.
        /// </summary>
        public string Marque {
            get {
                return vehicle?.Marque;
            }
            set {
                vehicle.Marque = value;
                RaisePropertyChanged(() => Marque);
            }
        }

        public IValidationErrors ModeleErrors { get; set; }
        public string Modele {
            get {
                return vehicle?.Modele;
            }
            set {
                vehicle.Modele = value;
                RaisePropertyChanged(() => Modele);
            }
        }

        public IValidationErrors ImmatriculationErrors { get; set; }
        public string Immatriculation {
            get {
                return vehicle?.Immatriculation;
            }
            set {
                vehicle.Immatriculation = value;
                RaisePropertyChanged(() => Immatriculation);
            }
        }

        public IValidationErrors NbChevauxErrors { get; set; }
        /// <summary>
        /// A null horsepower prints as an empty string. Any text int.Parse rejects, such as an
        /// empty field or "12a", stores null instead of throwing, and the typed text is not kept
        /// because the getter reads back from the model.
        /// </summary>
        public string NbChevaux {
            get {
                return vehicle?.NbChevaux.ToString();
            }
            set {
                try
                {
                    vehicle.NbChevaux = int.Parse(value);
                }
                catch (Exception)
                {
                    vehicle.NbChevaux = null;
                }

                RaisePropertyChanged(() => NbChevaux);
            }
        }

        /// <summary>
        /// A null from the view is stored as false, since the model flag is used as a plain bool
        /// elsewhere.
        /// </summary>
        public bool? IsPerso {
            get {
                return vehicle?.IsVehiculePerso;
            }
            set {
                vehicle.IsVehiculePerso = value ?? false;
                RaisePropertyChanged(() => IsPerso);
            }
        }

        private List<VehiculeTypeModel> _VehicleCategories;
        public List<VehiculeTypeModel> VehicleCategories {
            get {
                return _VehicleCategories;
            }
            set {
                _VehicleCategories = value;
                RaisePropertyChanged(() => VehicleCategories);
            }
        }

        private VehiculeTypeModel _SelectedVehicleCategory;
        /// <summary>
        /// Only the ID goes into the model; the item itself is kept for binding.
        /// </summary>
        public VehiculeTypeModel SelectedVehicleCategory {
            get {
                return _SelectedVehicleCategory;
            }
            set {
                _SelectedVehicleCategory = value;

                vehicle.VehiculeTypeID = _SelectedVehicleCategory.ID;

                RaisePropertyChanged(() => SelectedVehicleCategory);
            }
        }

        private List<ComboItem> _TypesVehicle;
        public List<ComboItem> TypesVehicle {
            get {
                return _TypesVehicle;
            }
            set {
                _TypesVehicle = value;
                RaisePropertyChanged(() => TypesVehicle);
            }
        }

        public IValidationErrors SelectedTypeVehicleErrors { get; set; }
        private ComboItem _SelectedTypeVehicle;
        /// <summary>
        /// onVehiclePersoChanged runs before any notification because it may refuse the choice and
        /// write _SelectedTypeVehicle back to "Aucun" or "Company". The events that follow then
        /// show the corrected item and recompute every flag that depends on the type.
        /// </summary>
        public ComboItem SelectedTypeVehicle {
            get {
                return _SelectedTypeVehicle;
            }
            set {
                _SelectedTypeVehicle = value;

                onVehiclePersoChanged();

                RaisePropertyChanged(() => SelectedTypeVehicle);
                RaisePropertyChanged(() => ShowVehicleTypeHint);
                RaisePropertyChanged(() => IsFuelEditable);
                RaisePropertyChanged(() => ShowFuelReadonlyInfo);
                RaisePropertyChanged(() => IsTypeRemboursementEditable);
                RaisePropertyChanged(() => ShowTypeRemboursementReadonlyInfo);
                RaisePropertyChanged(() => IsNbKmInitEditable);
                RaisePropertyChanged(() => ShowNbKmInitReadonlyInfo);
                RaisePropertyChanged(() => ShowRegistrationRequiredMessage);
            }
        }

        /// <summary>
        /// True while no type is chosen, including the "Aucun" placeholder that only new vehicles
        /// offer.
        /// </summary>
        public bool ShowVehicleTypeHint => _SelectedTypeVehicle == null || _SelectedTypeVehicle.UniqueID == "Aucun";

        /// <summary>
        /// Holds the CanCreateVehicle user parameter; onVehiclePersoChanged compares it with
        /// "OnlyPersonal", "OnlyCompany" and "All".
        /// </summary>
        public string CanCreateVehicleRestriction { get; set; }

        private bool _ShowVehicle;
        /// <summary>
        /// Master switch for the vehicle details section; the four *Vehicle flags combine it with
        /// their own flag, so each is raised again here.
        /// </summary>
        public bool ShowVehicle {
            get {
                return _ShowVehicle;
            }
            set {
                _ShowVehicle = value;
                RaisePropertyChanged(() => ShowVehicle);

                RaisePropertyChanged(() => ShowInitialDistanceVehicle);
                RaisePropertyChanged(() => ShowIndemniteVehicle);
                RaisePropertyChanged(() => ShowBaremChoiceVehicle);
                RaisePropertyChanged(() => ShowClassificationsVehicle);
            }
        }

        private bool _ShowUsable;
        public bool ShowUsable {
            get {
                return _ShowUsable;
            }
            set {
                _ShowUsable = value;
                RaisePropertyChanged(() => ShowUsable);
            }
        }

        public IValidationErrors UsablesVehicleErrors { get; set; }
        private List<ComboItem> _UsablesVehicle;
        public List<ComboItem> UsablesVehicle {
            get {
                return _UsablesVehicle;
            }
            set {
                _UsablesVehicle = value;
                RaisePropertyChanged(() => UsablesVehicle);
            }
        }

        private ComboItem _SelectedUsableVehicle;
        /// <summary>
        /// Picking "One" or "Many" rewrites the vehicle's grantings through onVehicleUsableChanged
        /// before the change is announced.
        /// </summary>
        public ComboItem SelectedUsableVehicle {
            get {
                return _SelectedUsableVehicle;
            }
            set {
                _SelectedUsableVehicle = value;
                onVehicleUsableChanged();
                RaisePropertyChanged(() => SelectedUsableVehicle);
            }
        }

        private List<ComboItem> _Fuels;
        public List<ComboItem> Fuels {
            get {
                return _Fuels;
            }
            set {
                _Fuels = value;
                RaisePropertyChanged(() => Fuels);
            }
        }

        private ComboItem _SelectedFuel;
        public ComboItem SelectedFuel {
            get {
                return _SelectedFuel;
            }
            set {
                _SelectedFuel = value;
                vehicle.VehiculeFuelID = _SelectedFuel.ID;
                RaisePropertyChanged(() => SelectedFuel);
            }
        }

        private bool _ShowClassifications;
        public bool ShowClassifications {
            get {
                return _ShowClassifications;
            }
            set {
                _ShowClassifications = value;
                RaisePropertyChanged(() => ShowClassifications);

                RaisePropertyChanged(() => ShowClassificationsVehicle);
            }
        }

        private List<ComboItem> _Classifications;
        public List<ComboItem> Classifications {
            get {
                return _Classifications;
            }
            set {
                _Classifications = value;
                RaisePropertyChanged(() => Classifications);
            }
        }

        private ComboItem _SelectedClassification;
        public ComboItem SelectedClassification {
            get {
                return _SelectedClassification;
            }
            set {
                _SelectedClassification = value;
                vehicle.VehiculeClassificationID = _SelectedClassification.ID;
                RaisePropertyChanged(() => SelectedClassification);
            }
        }

        private List<ComboItem> _Barems;
        public List<ComboItem> Barems {
            get {
                return _Barems;
            }
            set {
                _Barems = value;
                RaisePropertyChanged(() => Barems);
            }
        }

        private ComboItem _SelectedBarem;
        /// <summary>
        /// Barems holds the fixed-rate entry (ID -1) first, the real baremes with their own IDs,
        /// and a "new barem" entry (ID -2) last. Both negative IDs store a null VehiculeBaremKmID,
        /// so ID 3 stores 3 while ID -1 or -2 stores null. The equality check stops a repeated
        /// assignment of the same item from rerunning onMethodeCalculChanged.
        /// </summary>
        public ComboItem SelectedBarem {
            get {
                return _SelectedBarem;
            }
            set {
                if (_SelectedBarem == value) return;

                _SelectedBarem = value;
                if (_SelectedBarem.ID <= 0)
                {
                    vehicle.VehiculeBaremKmID = null;
                }
                else
                {
                    vehicle.VehiculeBaremKmID = _SelectedBarem.ID;
                }
                onMethodeCalculChanged();
                RaisePropertyChanged(() => SelectedBarem);
            }
        }

        private bool _ShowBarem;
        public bool ShowBaremChoice {
            get {
                return _ShowBarem;
            }
            set {
                _ShowBarem = value;
                RaisePropertyChanged(() => ShowBaremChoice);

                RaisePropertyChanged(() => ShowBaremChoiceVehicle);
            }
        }

        private bool _ShowIndemnite;
        public bool ShowIndemnite {
            get {
                return _ShowIndemnite;
            }
            set {
                _ShowIndemnite = value;
                RaisePropertyChanged(() => ShowIndemnite);

                RaisePropertyChanged(() => ShowIndemniteVehicle);
            }
        }

        public IValidationErrors IndemniteErrors { get; set; }
        private string _Indemnite;
        /// <summary>
        /// The raw text is cached in _Indemnite so the view gets back exactly what was typed. It is
        /// filled from the model on the first read after Prepare or a null assignment empties it.
        /// </summary>
        public string Indemnite {
            get {
                if (_Indemnite == null)
                {
                    _Indemnite = vehicle?.IndemniteKm.ToString();
                }

                return _Indemnite;
            }
            set {
                _Indemnite = value;
                vehicle.IndemniteKm = obsario.common.Helpers.DecimalHelper.ToDecimal(value);
                RaisePropertyChanged(() => Indemnite);
            }
        }

        /// <summary>
        /// Symbol of the currency whose ID matches vehicle.IndemniteDeviseID, or null when none
        /// matches; onMethodeCalculChanged is what sets that ID.
        /// </summary>
        public string Currency {
            get {
                if (vehicle == null) return string.Empty;
                return appManager.Devises.FirstOrDefault(d => d.ID == vehicle.IndemniteDeviseID)?.Sigle;
            }
        }

        private string _IndemniteLabel;
        /// <summary>
        /// IndemniteLabel, DistanceUnit and InitHelpText have no setters: Prepare writes their
        /// fields, translated for the user's km or miles setting.
        /// </summary>
        public string IndemniteLabel {
            get {
                return _IndemniteLabel;
            }
        }

        private string _InitialDistanceLabel;
        public string InitialDistanceLabel {
            get {
                return _InitialDistanceLabel;
            }
            set {
                _InitialDistanceLabel = value;
                RaisePropertyChanged(() => InitialDistanceLabel);
            }
        }

        private string _DistanceUnit;
        public string DistanceUnit {
            get {
                return _DistanceUnit;
            }
        }

        private string _InitHelpText;
        public string InitHelpText  {
            get {
                return _InitHelpText;
            }
        }

        public IValidationErrors InitialDistanceErrors { get; set; }
        private string _InitialDistance;
        /// <summary>
        /// Same parse rule as NbChevaux, but the typed text is cached like Indemnite, so a rejected
        /// entry stays visible while the model holds null.
        /// </summary>
        public string InitialDistance {
            get {
                if (_InitialDistance == null)
                {
                    _InitialDistance = vehicle?.VehiculePersoNbKmInit.ToString();
                }

                return _InitialDistance;
            }
            set {
                _InitialDistance = value;
                try
                {
                    vehicle.VehiculePersoNbKmInit = int.Parse(value);
                }
                catch (Exception)
                {
                    vehicle.VehiculePersoNbKmInit = null;
                }

                RaisePropertyChanged(() => InitialDistance);
            }
        }

        private bool _ShowInitialDistance;
        public bool ShowInitialDistance {
            get {
                return _ShowInitialDistance;
            }
            set {
                _ShowInitialDistance = value;
                RaisePropertyChanged(() => ShowInitialDistance);

                RaisePropertyChanged(() => ShowInitialDistanceVehicle);
            }
        }

        /// <summary>
        /// Setting the list also refreshes ShowVehicleStatus, which is true only for a non-empty
        /// list.
        /// </summary>
        public List<VehicleStatusItem> _VehicleStatus;
        public List<VehicleStatusItem> VehicleStatus
        {
            get { return _VehicleStatus; }
            set {
                _VehicleStatus = value;
                RaisePropertyChanged(() => VehicleStatus);
                RaisePropertyChanged(() => ShowVehicleStatus);
            }
        }

        /// <summary>
        /// The warning key depends on whether the user's vehicles need approval.
        /// </summary>
        public string RegistrationRequiredMessageText
        {
            get
            {
                if (!CoreHelper.Context.Me.VehiclesNeedApproval)
                {
                    return appManager.Translate("VEHICLE_REGISTRATION_REQUIRED_WARNING");
                }
                return appManager.Translate("VEHICLE_REGISTRATION_REQUIRED_LIMITED_WARNING");
            }
        }

        public bool ShowVehicleStatus
        {
            get { return VehicleStatus?.Count() > 0; }
        }

        #region Permission d'édition des params véhicules personnels
        /// <summary>
        /// Locked only when the user lacks CanDefineSettings on MANAGE_AXE__VEHICLE and the type is
        /// Personal. In that case the company setting decides, and a missing setting leaves the
        /// field editable. Unlike fuel and initial distance below, this rule applies in creation
        /// mode too.
        /// </summary>
        public bool IsTypeRemboursementEditable {
            get {
                if (!connectedUser.Can("CanDefineSettings", "MANAGE_AXE__VEHICLE"))
                {
                    if (SelectedTypeVehicle?.UniqueID == "Personal")
                    {
                        return companyPersonnalVehicleParameter?.CanUpdateTypeRemboursement ?? true;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// The read-only notice shows only for a Personal vehicle whose field is locked.
        /// </summary>
        public bool ShowTypeRemboursementReadonlyInfo => SelectedTypeVehicle?.UniqueID == "Personal" && !IsTypeRemboursementEditable;

        /// <summary>
        /// Never locked while creating. For an existing Personal vehicle and a user without the
        /// settings permission, CanUpdateVehicleFuel decides.
        /// </summary>
        public bool IsFuelEditable {
            get {
                if (!creationMode && !connectedUser.Can("CanDefineSettings", "MANAGE_AXE__VEHICLE"))
                {
                    if (SelectedTypeVehicle?.UniqueID == "Personal")
                    {
                        return companyPersonnalVehicleParameter?.CanUpdateVehicleFuel ?? true;
                    }
                }

                return true;
            }
        }

        public bool ShowFuelReadonlyInfo => SelectedTypeVehicle?.UniqueID == "Personal" && !IsFuelEditable;

        public bool IsNbKmInitEditable {
            get {
                if (!creationMode && !connectedUser.Can("CanDefineSettings", "MANAGE_AXE__VEHICLE"))
                {
                    if (SelectedTypeVehicle?.UniqueID == "Personal")
                    {
                        return companyPersonnalVehicleParameter?.CanUpdateNbKmInit ?? true;
                    }
                }

                return true;
            }
        }

        public bool ShowNbKmInitReadonlyInfo => SelectedTypeVehicle?.UniqueID == "Personal" && !IsNbKmInitEditable;

        /// <summary>
        /// True for a personal vehicle when the company requires a registration document and none
        /// of the vehicle's documents has that type; a null document list counts as none.
        /// </summary>
        public bool ShowRegistrationRequiredMessage => vehicle.IsVehiculePerso && (companyPersonnalVehicleParameter?.IsRegistrationDocumentRequired ?? false) && !(vehicle.VehiculeDocuments?.Any(document => document.Type == "VehicleRegistrationDocument") ?? false);
        #endregion


        /// <summary>
        /// Each section shows only when its own flag and ShowVehicle are both true; a Personal
        /// vehicle on a real barem, for example, shows the initial distance but not the indemnity.
        /// </summary>
        public bool ShowInitialDistanceVehicle => _ShowInitialDistance && _ShowVehicle;
        public bool ShowIndemniteVehicle => _ShowIndemnite && _ShowVehicle;
        public bool ShowBaremChoiceVehicle => _ShowBarem && _ShowVehicle;
        public bool ShowClassificationsVehicle => _ShowClassifications && _ShowVehicle;

        /// <summary>
        /// Each read builds a new command around the private handler.
        /// </summary>
        public virtual ICommand Save => new MvxCommand(() => onSave());
        public virtual ICommand Delete => new MvxCommand(() => onDelete());
        /// <summary>
        /// A vehicle with ID 0 has not been saved yet, so no report can be built and the user gets
        /// an alert instead of the period choice.
        /// </summary>
        public virtual ICommand Export => new MvxCommand(() => {

            if (vehicle == null)
            {
                return;
            }

            if (vehicle.ID == 0)
            {
                UserDialogs.Instance.Alert(new AlertConfig()
                {
                    OkText = appManager.Translate("OK"),
                    OnAction = delegate { },
                    Message = appManager.Translate("VEHICLE_EXPORT_REPORT_PDF_CREATION_ERROR")
                });
                return;
            }

            // Each option starts exportVehicleReport for its period; the returned task is not
            // awaited, and its errors are handled inside that method.
            var actions = new List<ActionSheetOption>()
            {
                new ActionSheetOption(
                    appManager.Translate("PERIOD_THIS_YEAR"),
                    callback: () => exportVehicleReport("ThisYear"),
                    value: null
                ),
                new ActionSheetOption(
                    appManager.Translate("PERIOD_LAST_YEAR"),
                    callback: () => exportVehicleReport("LastYear"),
                    value: null
                ),
                new ActionSheetOption(
                    appManager.Translate("PERIOD_ALL_DATA"),
                    callback: () => exportVehicleReport("AllData"),
                    value: null
                )
            };

            // Cancel is passed as the destructive option with no callback, so choosing it runs
            // nothing.
            UserDialogs.Instance.ActionSheet(new ActionSheetConfig()
            {
                Options = actions,
                Title = appManager.Translate("VEHICLE_REPORT_EXPORT_TITLE"),
                Destructive = new ActionSheetOption(
                    appManager.Translate("CANCEL"), 
                    callback: null, 
                    value: null
                )
            });
        });

        /// <summary>
        /// The vehicle is not passed directly: it is pushed into TempCache under a fresh GUID key,
        /// and only the key travels in the navigation parameter. The result callback is empty, and
        /// ViewAppearing refreshes the registration warning when this screen shows again.
        /// </summary>
        public ICommand ShowVehicleDocuments => new MvxCommand(() =>
        {
            string cacheKey = Guid.NewGuid().ToString();
            Helpers.TempCache.Push(cacheKey, vehicle);

            var navigationParam = new VehicleDocumentListViewModel.NavigationParameter
            {
                CacheKey = cacheKey
            };

            ShowViewModelForResult<VehicleDocumentListViewModel, VehicleDocumentListViewModel.NavigationParameter, VehicleDocumentListViewModel.NavigationResult>(
                navigationParam,
                r =>
                {
                    
                }
            );
        });
        #endregion

        #region Methods

        private void createValidationRules()
        {
            // Clearing first lets the rules be rebuilt without stacking duplicates.
            ClearAllValidation();

            // Usage is required only for Company, Loan and Rental; a Personal vehicle is always
            // granted to the connected user alone.
            AddValidationFor(() => UsablesVehicle)
                .WithErrorProperty(() => UsablesVehicleErrors)
                .RequiredIf(() => 
                    _SelectedTypeVehicle?.UniqueID == "Company" 
                    || _SelectedTypeVehicle?.UniqueID == "Loan" 
                    || _SelectedTypeVehicle?.UniqueID == "Rental");
            AddValidationFor(() => Marque)
                .WithErrorProperty(() => MarqueErrors)
                .Required();
            AddValidationFor(() => Modele)
                .WithErrorProperty(() => ModeleErrors)
                .Required();
            // Horsepower must be positive, and it is required only for a personal vehicle on a
            // real barem, not on the fixed rate (ID -1). LinkTo names SelectedBarem and IsPerso,
            // the two properties its condition depends on.
            AddValidationFor(() => NbChevaux)
                .WithErrorProperty(() => NbChevauxErrors)
                .Positive()
                .LinkTo(() => SelectedBarem)
                .LinkTo(() => IsPerso)
                .RequiredIf(() => _SelectedBarem?.ID != -1 && vehicle.IsVehiculePerso);
            // The indemnity is required exactly when its field is shown, that is for a Personal
            // vehicle on the fixed rate.
            AddValidationFor(() => Indemnite)
                .WithErrorProperty(() => IndemniteErrors)
                .LinkTo(() => SelectedBarem)
                .LinkTo(() => IsPerso)
                .LinkTo(() => SelectedTypeVehicle)
                .Positive()
                .RequiredIf(() => _ShowIndemnite);
            AddValidationFor(() => InitialDistance)
                .WithErrorProperty(() => InitialDistanceErrors)
                .Min(0);
            // The "Aucun" placeholder is passed to Required. When editing, the list has no such
            // item and null is passed.
            AddValidationFor(() => SelectedTypeVehicle)
                .Required(this.TypesVehicle.FirstOrDefault(t => t.UniqueID == "Aucun"))
                .WithErrorProperty(() => SelectedTypeVehicleErrors);
            AddValidationFor(() => SelectedBarem);
            AddValidationFor(() => SelectedClassification);
            AddValidationFor(() => SelectedFuel);
        }

        /// <summary>
        /// Runs before StartSafeAsync. Validation is switched off so the initial assignments raise
        /// no errors; StartSafeAsync turns it back on only when editing.
        /// </summary>
        public override void Prepare()
        {
            DisableValidation();

            // The lookup lists are loaded once per instance and kept across later Prepare calls.
            if(VehicleCategories == null)
            {
                VehicleCategories = vehicleManager.Types;
            }

            if(Fuels == null)
            {
                Fuels = vehicleManager.Fuels.Select(f => new ComboItem() { ID = f.ID, Title = appManager.Translate(f.TradCode), UniqueID = f.UniqueID }).ToList();
            }

            if(Classifications == null)
            {
                Classifications = vehicleManager.Classifications.Select(f => new ComboItem() { ID = f.ID, Title = appManager.Translate(f.TradCode), UniqueID = f.UniqueID }).ToList();
            }

            // Barems is framed by two entries that are not real baremes: the fixed rate at index 0
            // with ID -1, and the "new barem" prompt at the end with ID -2. Other code relies on
            // Barems[0] being the fixed rate.
            if(Barems == null)
            {
                Barems = vehicleManager.Baremes.Select(f => new ComboItem() { ID = f.ID, Title = f.Name, UniqueID = f.UniqueID }).ToList();
                Barems.Insert(0, new ComboItem() { ID = -1, Title = appManager.Translate("VEHICLE_BAREM_FIX") });
                Barems.Add(new ComboItem() { ID = -2, Title = appManager.Translate("VEHICLE_BAREM_NEW") });
            }

            // The user's km or miles choice gives the unit placed into the labels, for example the
            // "{{distance}}" token of the allowance label.
            var me = (DC.Resolve<In2fContext>() as MobileContext).Me;
            _DistanceUnit = appManager.Translate(me.UseKM ? "KM" : "MILES");

            _IndemniteLabel = appManager.Translate("VEHICLE_ALLOWANCE").Replace("{{distance}}", _DistanceUnit);
            _InitHelpText = appManager.Translate("VEHICLE_KM_INIT_TIPS").Replace("{{unit}}", _DistanceUnit);

            // Fields are reset directly, without notifications, so no setter touches the vehicle;
            // vehicle itself is rebuilt by StartSafeAsync. The classification section shows only
            // for users whose business is in France.
            _ShowBarem = false;
            _ShowInitialDistance = false;
            _Indemnite = null;
            _InitialDistance = null;
            vehicle = null;
            _SelectedTypeVehicle = null;
            _ShowClassifications = (DC.Resolve<In2fContext>() as MobileContext).Me.BuisnessInFrance;
            _ShowVehicle = true;
            Title = appManager.Translate("VEHICLE");
        }

        /// <summary>
        /// Re-evaluated each time the view appears, so a change to the vehicle's documents made
        /// while another screen was shown is reflected in the warning.
        /// </summary>
        public override void ViewAppearing() {
            RaisePropertyChanged(() => ShowRegistrationRequiredMessage);
        }

        /// <summary>
        /// Builds or loads the vehicle, then applies selections in a fixed order. The type must be
        /// set before SelectedBarem, because its setter reads SelectedTypeVehicle. TypesVehicle
        /// must exist before createValidationRules reads it.
        /// </summary>
        protected override void StartSafeAsync()
        {
            // Titles come from keys built from the UniqueID, so "One" gives
            // VEHICLE_USABLE_BY_ONE_ME.
            UsablesVehicle = new List<ComboItem>()
            {
                new ComboItem() { UniqueID = "One", Title = appManager.Translate("VEHICLE_USABLE_BY_" + "One".ToUpper() + "_ME") },
                new ComboItem() { UniqueID = "Many", Title = appManager.Translate("VEHICLE_USABLE_BY_" + "Many".ToUpper()) },
            };

            CanCreateVehicleRestriction = connectedUser.GetParameter(UserParameters.CanCreateVehicle);

            // A positive VehicleID means edit; a null parameter or an ID of 0 creates a new
            // vehicle.
            if (Param != null && Param.VehicleID > 0)
            {
                creationMode = false;
                vehicle = vehicleManager.Get(Param.VehicleID);

                // First throws if the loaded vehicle's type, fuel or classification ID is missing
                // from the lookup lists.
                SelectedVehicleCategory = VehicleCategories.First(vt => vt.ID == vehicle.VehiculeTypeID);

                SelectedFuel = Fuels.First(f => f.ID == vehicle.VehiculeFuelID);

                SelectedClassification = Classifications.First(c => c.ID == vehicle.VehiculeClassificationID);

                // Existing vehicles get no "Aucun" entry, so they cannot return to having no type.
                TypesVehicle = new List<ComboItem>()
                {
                    new ComboItem() { UniqueID = "Personal", Title = appManager.Translate("VEHICLE_TYPE_" + "Personal".ToUpper()) },
                    new ComboItem() { UniqueID = "Company", Title = appManager.Translate("VEHICLE_TYPE_" + "Company".ToUpper()) },
                    new ComboItem() { UniqueID = "Loan", Title = appManager.Translate("VEHICLE_TYPE_" + "Loan".ToUpper()) },
                    new ComboItem() { UniqueID = "Rental", Title = appManager.Translate("VEHICLE_TYPE_" + "Rental".ToUpper()) }
                };

                if (vehicle.IsVehiculePerso)
                {
                    // Fields are set directly, bypassing the setter, so onVehiclePersoChanged does
                    // not run during load: the Personal permission check, the removal of "Aucun"
                    // and the personal defaults are not re-applied to an existing vehicle here.
                    // They run once at line 776 instead, where the permission check is skipped
                    // for a vehicle that is already personal.
                    _SelectedTypeVehicle = TypesVehicle.First(t => t.UniqueID == "Personal");
                }
                else if (vehicle.IsVehiculeLoan ?? false)
                {
                    _SelectedTypeVehicle = TypesVehicle.First(t => t.UniqueID == "Loan");
                }
                else if (vehicle.IsVehiculeRental ?? false)
                {
                    _SelectedTypeVehicle = TypesVehicle.First(t => t.UniqueID == "Rental");
                }
                else
                {
                    _SelectedTypeVehicle = TypesVehicle.First(t => t.UniqueID == "Company");
                }

                // "One" applies only when the connected user is the single granted entity; any
                // other list, including an empty or null one, shows "Many".
                if (vehicle.Grantings?.Count == 1 && vehicle.Grantings.Any(g => g.EntityID == connectedUser.ID))
                {
                    _SelectedUsableVehicle = UsablesVehicle.First(t => t.UniqueID == "One");
                }
                else
                {
                    _SelectedUsableVehicle = UsablesVehicle.First(t => t.UniqueID == "Many");
                }
            }
            else
            {
                creationMode = true;

                // A new vehicle gets a fresh UniqueID, a UTC creation date, the current year as
                // the initial-distance period and the fixed reimbursement type.
                vehicle = new VehiculeModel();
                vehicle.UniqueID = DC.Resolve<In2fContext>().NewGuid();
                vehicle.CreationDate = DateTime.Now.ToUniversalTime();
                vehicle.CreationUserID = connectedUser.ID;
                vehicle.CompanyID = connectedUser.CompanyID ?? 0;
                vehicle.VehiculePersoPeriodeInit = (short)DateTime.Now.Year;
                vehicle.RestreintGrantings = vehicle.IsVehiculePerso;
                vehicle.TypeRemboursement = "FIXE";
                vehicle.VehicleStatus = new List<VehiculeStatusModel>();

                // The default fuel and classification are the items with UniqueID REF_1 and REF_2;
                // First throws if either is absent.
                SelectedVehicleCategory = VehicleCategories.First();

                SelectedFuel = Fuels.First(f => f.UniqueID == "REF_1");

                SelectedClassification = Classifications.First(c => c.UniqueID == "REF_2");

                TypesVehicle = new List<ComboItem>()
                {
                    new ComboItem() { UniqueID = "Personal", Title = appManager.Translate("VEHICLE_TYPE_" + "Personal".ToUpper()) },
                    new ComboItem() { UniqueID = "Company", Title = appManager.Translate("VEHICLE_TYPE_" + "Company".ToUpper()) },
                    new ComboItem() { UniqueID = "Loan", Title = appManager.Translate("VEHICLE_TYPE_" + "Loan".ToUpper()) },
                    new ComboItem() { UniqueID = "Rental", Title = appManager.Translate("VEHICLE_TYPE_" + "Rental".ToUpper()) },
                    new ComboItem() { UniqueID = "Aucun", Title = "" }
                };

                // New vehicles start on the "Aucun" placeholder with no usage choice, so
                // onVehiclePersoChanged below leaves every section hidden until a type is picked.
                _SelectedTypeVehicle = TypesVehicle.First(t => t.UniqueID == "Aucun");
                _SelectedUsableVehicle = null;
            }

            // A connected user with no company reads as ID 0, as elsewhere. It must be loaded
            // before onVehiclePersoChanged, because creation-mode personal defaults and the
            // Is*Editable flags read it.
            companyPersonnalVehicleParameter = companyProvider.GetVehicleSettings(connectedUser.CompanyID ?? 0, "Personal");

            // The label takes the distance unit and the initial period year, which for a new
            // vehicle is the current year.
            InitialDistanceLabel = appManager.Translate("VEHICLE_KM_INIT").Replace("{{unit}}", _DistanceUnit).Replace("{{year}}", vehicle.VehiculePersoPeriodeInit.ToString());

            // A null barem ID selects the fixed rate. The setter then sets TypeRemboursement and
            // the currency through onMethodeCalculChanged.
            SelectedBarem = vehicle.VehiculeBaremKmID == null ? Barems[0] : Barems.First(b => b.ID == vehicle.VehiculeBaremKmID.Value);

            // Dates are formatted with the user's date format, and unknown status types show an
            // empty name.
            VehicleStatus = vehicle.VehicleStatus.Select(s => new VehicleStatusItem()
            {
                Label = s.Label,
                StartDate = s.StartDate.ToString(CoreHelper.Context.Me.DateFormat),
                Status = getStatusName(s.Type)
            }).ToList();

            // Both sections start hidden; the two handlers below show them again as the current
            // type and usage require.
            _ShowVehicle = false;
            _ShowUsable = false;

            onVehiclePersoChanged();
            onVehicleUsableChanged();

            // Recomputed with the same rule as onMethodeCalculChanged, against the barem left
            // after the handlers ran.
            _ShowIndemnite = SelectedTypeVehicle.UniqueID == "Personal" && _SelectedBarem.ID == -1;
            _ShowInitialDistance = _SelectedBarem.ID > 0;

            createValidationRules();
            SaveValidationState();

            // A new vehicle starts with validation off, so empty required fields show no error
            // until the first save attempt, where onSave enables it.
            if (Param != null && Param.VehicleID > 0)
            {
                EnableValidation();
            }

            // Many fields were set directly above, so every binding is refreshed at once.
            this.RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Maps the model's status code to its resource text; any other code yields an empty
        /// string.
        /// </summary>
        private string getStatusName(string type)
        {
            switch (type)
            {
                case "available": return obsarioApp.VEHICLE_STATUS_AVAILABLE;
                case "unavailable": return obsarioApp.VEHICLE_STATUS_UNAVAILABLE;
                case "replaced": return obsarioApp.VEHICLE_STATUS_REPLACED;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Applies the consequences of the chosen type. A refused choice writes
        /// _SelectedTypeVehicle directly, without touching the vehicle, and returns; the caller's
        /// notifications then show the reverted item. The "Aucun" placeholder matches neither
        /// branch, so nothing changes for it.
        /// </summary>
        private void onVehiclePersoChanged() {
            if (SelectedTypeVehicle.UniqueID == "Personal")
            {
                // Switching to Personal is refused when the vehicle is not already personal,
                // CanCreateVehicle is neither "OnlyPersonal" nor "All", and the role cannot define
                // settings. For example, a new vehicle, an "OnlyCompany" user and no settings
                // right give the alert and a fallback to "Aucun".
                if (!vehicle.IsVehiculePerso && CanCreateVehicleRestriction != "OnlyPersonal" && CanCreateVehicleRestriction != "All" &&
                    !connectedUser.UserRole.CanDefineSettings)
                {
                    UserDialogs.Instance.Alert(new AlertConfig()
                    {
                        OkText = appManager.Translate("OK"),
                        OnAction = delegate { },
                        Message = appManager.Translate("VEHICULE_ADD_DISABLED")
                    });
                    if (TypesVehicle.Any(t => t.UniqueID == "Aucun"))
                    {
                        _SelectedTypeVehicle = TypesVehicle.First(v => v.UniqueID == "Aucun");
                        return;
                    }
                    _SelectedTypeVehicle = TypesVehicle.First(v => v.UniqueID == "Company");
                    return;
                }

                // Once a real type is accepted, the placeholder is removed, so the choice cannot
                // go back to "Aucun".
                if (TypesVehicle.Any(t => t.UniqueID == "Aucun")) TypesVehicle.Remove(TypesVehicle.First(t => t.UniqueID == "Aucun"));

                IsPerso = true;
                ShowVehicle = true;
                ShowUsable = false;
                ShowBaremChoice = true;
                ShowIndemnite = true;
                vehicle.IsVehiculeLoan = false;
                vehicle.IsVehiculeRental = false;
                // A personal vehicle is granted to the connected user alone, and the usage choice
                // is cleared because it does not apply.
                vehicle.Grantings = new List<GrantingsModel>();
                vehicle.Grantings.Add(new GrantingsModel() { EntityID = connectedUser.ID });
                vehicle.RestreintGrantings = true;
                SelectedUsableVehicle = null;

                // Company defaults are applied only to a new vehicle, so an existing one keeps its
                // own fuel, barem and indemnity.
                if (creationMode)
                {
                    setPersonalVehicleDefaults(companyPersonnalVehicleParameter);
                }
            }
            else if (SelectedTypeVehicle.UniqueID == "Company" || SelectedTypeVehicle.UniqueID == "Loan" || SelectedTypeVehicle.UniqueID == "Rental")
            {
                // The same permission rule as for Personal, but with "OnlyCompany" covering
                // Company, Loan and Rental together; an existing vehicle that is already one of
                // them is not checked again.
                if ((creationMode || vehicle.IsVehiculePerso) && CanCreateVehicleRestriction != "OnlyCompany" && CanCreateVehicleRestriction != "All" &&
                    !connectedUser.UserRole.CanDefineSettings)
                {
                    UserDialogs.Instance.Alert(new AlertConfig()
                    {
                        OkText = appManager.Translate("OK"),
                        OnAction = delegate { },
                        Message = appManager.Translate("VEHICULE_ADD_DISABLED")
                    });
                    if (TypesVehicle.Any(t => t.UniqueID == "Aucun"))
                    {
                        _SelectedTypeVehicle = TypesVehicle.First(v => v.UniqueID == "Aucun");
                        return;
                    }
                    _SelectedTypeVehicle = TypesVehicle.First(v => v.UniqueID == "Company");
                    return;
                }

                if (TypesVehicle.Any(t => t.UniqueID == "Aucun")) TypesVehicle.Remove(TypesVehicle.First(t => t.UniqueID == "Aucun"));

                IsPerso = false;
                ShowUsable = true;
                ShowVehicle = false;
                // Non-personal vehicles always use the fixed entry. Because the type is not
                // Personal, the barem handler hides and clears the indemnity, and the amount is
                // also nulled in the model.
                SelectedBarem = Barems[0];
                ShowBaremChoice = false;
                ShowIndemnite = false;
                vehicle.IsVehiculeLoan = SelectedTypeVehicle.UniqueID == "Loan";
                vehicle.IsVehiculeRental = SelectedTypeVehicle.UniqueID == "Rental";
                vehicle.IndemniteKm = null;

                // ShowVehicle was just turned off. Choosing or reapplying a usage runs
                // onVehicleUsableChanged, which turns it back on; a first choice defaults to
                // "One".
                if (SelectedUsableVehicle == null)
                {
                    SelectedUsableVehicle = UsablesVehicle.First(u => u.UniqueID == "One");
                }
                else
                {
                    onVehicleUsableChanged();
                }
            }
        }

        /// <summary>
        /// Copies the company's personal-vehicle defaults; a null parameter or a null field leaves
        /// the current value in place.
        /// </summary>
        private void setPersonalVehicleDefaults(CompanyVehicleParameterModel dp) {
            if (dp != null)
            {
                if (dp.VehiculeFuelID != null)
                {
                    SelectedFuel = Fuels.FirstOrDefault(f => f.ID == dp.VehiculeFuelID);
                }

                if (dp.TypeRemboursement != null)
                {
                    vehicle.TypeRemboursement = dp.TypeRemboursement;
                    // For FIXE the barem is set before the amount, because a barem change can
                    // clear Indemnite; for VARIABLE only a given barem ID is applied. Each
                    // SelectedBarem change also rewrites TypeRemboursement to match the barem.
                    if (dp.TypeRemboursement == "FIXE")
                    {
                        SelectedBarem = Barems.FirstOrDefault(b => b.ID == -1);

                        if(dp.IndemniteKm != null)
                        {
                            Indemnite = dp.IndemniteKm?.ToString();
                        }
                    }
                    else if (dp.TypeRemboursement == "VARIABLE")
                    {
                        if (dp.VehiculeBaremKmID.HasValue)
                        {
                            SelectedBarem = Barems.FirstOrDefault(b => b.ID == dp.VehiculeBaremKmID.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when no usage is selected, as for a personal vehicle.
        /// </summary>
        private void onVehicleUsableChanged() {
            if (SelectedUsableVehicle != null) {
                if (SelectedUsableVehicle.UniqueID == "One")
                {
                    vehicle.Grantings = new List<GrantingsModel>();
                    vehicle.Grantings.Add(new GrantingsModel() { EntityID = connectedUser.ID });
                    vehicle.RestreintGrantings = true;
                    ShowVehicle = true;
                }
                else if (SelectedUsableVehicle.UniqueID == "Many")
                {
                    // "Many" empties the grantings only when they hold just the connected user or
                    // the vehicle is new, so an existing shared list is kept. && binds tighter
                    // than ||, so in creation mode the list is cleared whatever it holds.
                    if (vehicle.Grantings?.Count == 1 && vehicle.Grantings.Any(g => g.EntityID == connectedUser.ID) || creationMode)
                    {
                        vehicle.Grantings.Clear();
                        vehicle.RestreintGrantings = false;
                    }
                    ShowVehicle = true;
                }
            }
        }

        /// <summary>
        /// Keeps indemnity visibility, the initial-distance field, reimbursement type and currency
        /// in line with the barem. ID -1 means FIXE in the company currency, falling back to the
        /// user's; any other ID means VARIABLE in the user's currency.
        /// </summary>
        private void onMethodeCalculChanged() {
            ShowIndemnite = SelectedTypeVehicle.UniqueID == "Personal" && _SelectedBarem.ID == -1;
            ShowInitialDistance = _SelectedBarem.ID > 0;
            if (_SelectedBarem.ID == -1) {
                vehicle.TypeRemboursement = "FIXE";
                vehicle.IndemniteDeviseID = userCompany?.DeviseID ?? connectedUser.DeviseID;
            } else {
                vehicle.TypeRemboursement = "VARIABLE";
                vehicle.IndemniteDeviseID = connectedUser.DeviseID;
            }

            // A hidden indemnity is set to null, so the cached text does not outlive its field.
            if (!ShowIndemnite) {
                Indemnite = null;
            }

            // ID -2 is not a real barem: the user gets tips and the selection falls back to the
            // fixed rate. That setter call reruns this method, which resets the type to FIXE and
            // the company currency.
            if (_SelectedBarem.ID == -2)
            {
                UserDialogs.Instance.Alert(new AlertConfig()
                {
                    Message = appManager.Translate("VEHICLE_BAREM_NEW_TIPS"),
                    OkText = appManager.Translate("OK")
                });

                SelectedBarem = Barems[0];
                return;
            }
        }

        /// <summary>
        /// Turning validation on here makes required-field errors visible for a new vehicle too;
        /// with any real error nothing is saved.
        /// </summary>
        private void onSave() {
            EnableValidation();

            if (AllErrors.HasAnyRealError()) return;

            try {
                
                vehicleManager.Save(vehicle);

                // After a successful save a sync is requested, and if this vehicle is the user's
                // default, its copy in the mobile context is replaced.
                RequestSync();

                if (connectedUser.GetParameter(UserParameters.DefaultVehicleID) == vehicle.UniqueID)
                {
                    MeModel mobileCurrentModel = (DC.Resolve<In2fContext>() as MobileContext).Me;
                    mobileCurrentModel.DefaultVehicle = vehicle;
                    mobileCurrentModel.DefaultVehicleUniqueID = vehicle.UniqueID;
                }

                ReturnResult(new NavigationResult() { Result = ViewModelResult.Ok, VehicleID = vehicle.ID });
            }
            catch (Exception e) {
                // On failure the screen stays open and the exception goes to the shared handler.
                LogSelf();
                e.HandleException(true);
            }
        }

        private void onDelete()
        {
            // An unsaved vehicle has nothing to delete, so the screen just closes; a saved one
            // needs a confirmation that names its brand and model.
            if (vehicle.ID > 0)
            {
                UserDialogs.Instance.Confirm(new ConfirmConfig()
                {
                    CancelText = appManager.Translate("CANCEL"),
                    OkText = appManager.Translate("DELETE"),
                    Message = appManager.Translate("AXE_VALUE_DELETE_MESSAGE").Replace("{{name}}", vehicle.Marque + " " + vehicle.Modele),
                    OnAction = r =>
                    {
                        if (r) delete();
                    }
                });
            }
            else
            {
                Close(this);
            }
        }

        /// <summary>
        /// Deletes by ID, requests a sync and returns Delete with the ID to the caller.
        /// </summary>
        private void delete() {
            try {
                vehicleManager.Delete(new VehicleIDModel() { ID = vehicle.ID });
                RequestSync();
                ReturnResult(new NavigationResult() { Result = ViewModelResult.Delete, VehicleID = vehicle.ID});
            }
            catch (Exception e) {
                LogSelf();
                e.HandleException(true);
            }
        }
        /// <summary>
        /// The model that every bound property reads and writes; it is null between Prepare and
        /// StartSafeAsync.
        /// </summary>
        private VehiculeModel vehicle;
        /// <summary>
        /// True for a new vehicle; it unlocks fuel and initial distance and drives the default,
        /// permission and granting rules.
        /// </summary>
        private bool creationMode;
        /// <summary>
        /// Company settings for personal vehicles, read by the edit-permission flags, the
        /// registration warning and the creation defaults. It may be null, which those readers
        /// treat as editable, not required or no defaults.
        /// </summary>
        private CompanyVehicleParameterModel companyPersonnalVehicleParameter;

        /// <summary>
        /// Turns the period key into a date range. "ThisYear" and "LastYear" cover January to
        /// December of the current or previous year; any other key, including "AllData", runs from
        /// a fixed start year to the end of the current year.
        /// </summary>
        private async Task exportVehicleReport(string dateType)
        {
            DateTime fromDate;
            DateTime toDate;
            switch (dateType)
            {
                case "ThisYear":
                    fromDate = new DateTime(DateTime.Today.Year, 1, 1);
                    toDate = new DateTime(DateTime.Today.Year, 12, 31);
                    break;
                case "LastYear":
                    fromDate = new DateTime(DateTime.Today.Year - 1, 1, 1);
                    toDate = new DateTime(DateTime.Today.Year - 1, 12, 31);
                    break;
                default:
                    fromDate = new DateTime(2000, 1, 1);
                    toDate = new DateTime(DateTime.Today.Year, 12, 31);
                    break;
            }

            try
            {
                await CoreHelper.ExportVehicleToPdf(vehicle.UniqueID, fromDate, toDate);
            }
            catch (Exception ex)
            {
                // Application exceptions are handled without logging; any other exception is
                // logged first.
                if (!(ex is obsarioException)) LogSelf();

                ex.HandleException(true);
            }
        }

        #endregion

        #region NavigationParameter

        /// <summary>
        /// A VehicleID above 0 opens that vehicle for editing; otherwise a new one is created.
        /// </summary>
        public class NavigationParameter {
            public string messageId { get; set; }

            public int VehicleID { get; set; }
        }

        #endregion

        #region NavigationResult

        /// <summary>
        /// Result is Ok after a save and Delete after a delete, each with the vehicle's ID.
        /// </summary>
        public class NavigationResult {
            public ViewModelResult Result { get; set; }

            public int VehicleID { get; set; }
        }

        #endregion

        #region VehicleStatusItem

        /// <summary>
        /// A display-ready status row: the start date is already formatted and the status
        /// translated.
        /// </summary>
        public class VehicleStatusItem
        {
            public string Label { get; set; }

            public string StartDate { get; set; }

            public string Status { get; set; }
        }

        #endregion
    }

}
