/*
 * Lists the vehicles granted to the connected user, with text filtering and with editing and
 * adding through VehicleEditViewModel. StartSafeAsync reads the user's vehicle-creation parameter
 * and fetches the first page of vehicles. It then chooses local filtering for fewer than 100
 * vehicles, or a server search by predicate once three characters are typed. Each filter change
 * runs filterQueryChanged, onFilter and Vehicles, then refreshAllEmptyPanel recomputes three
 * empty-state flags on the main thread. In selection mode a tapped vehicle returns its ID;
 * otherwise it opens the editor, and onEditResult merges the editor's outcome back into Vehicles
 * and allValues.
 */
using ZendaNoFramework;
using Humanizer;
using obsario.common.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Mobile.Core.ViewModels.Expenses;
using obsario.Mobile.Core.ViewModels.Users;
using obsario.Mobile.Provider;
using obsario.Provider;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class VehicleListViewModel : BaseViewModel<VehicleListViewModel.NavigationParameter, VehicleListViewModel.NavigationResult>
    {
        [InjectField]
        private ConnectedUser _connectedUser;
        [InjectField]
        private IAppManager _appManager;
        [InjectField]
        private IVehicleManager _vehicleManager;

        /// <summary>
        /// Holds the whole first page when it has fewer than 100 vehicles and is empty in big-data
        /// mode. onEditResult keeps it in step with edits and deletions, so later local filtering
        /// sees them.
        /// </summary>
        protected List<VehiculeModel> allValues;

        protected virtual ConnectedUser connectedUser
        {
            get
            {
                return _connectedUser;
            }
        }

        protected virtual IAppManager appManager
        {
            get
            {
                return _appManager;
            }
        }

        protected virtual IVehicleManager vehicleManager
        {
            get
            {
                return _vehicleManager;
            }
        }

        private bool _ShowNoResult;
        public bool ShowNoResult
        {
            get { return _ShowNoResult; }
            set
            {
                _ShowNoResult = value;
                RaisePropertyChanged(() => ShowNoResult);
            }
        }

        private bool _ShowNoValue;

        public bool ShowNoValue
        {
            get { return _ShowNoValue; }
            set
            {
                _ShowNoValue = value;
                RaisePropertyChanged(() => ShowNoValue);
            }
        }
        private System.Collections.ObjectModel.ObservableCollection<VehiculeModel> _Vehicles;
        public System.Collections.ObjectModel.ObservableCollection<VehiculeModel> Vehicles
        {
            get
            {
                return _Vehicles;
            }
            set
            {
                _Vehicles = value;
                RaisePropertyChanged(() => Vehicles);
            }
        }
        private string _FilterQuery = string.Empty;
        public string FilterQuery
        {
            get { return _FilterQuery; }
            set
            {
                // Filtering runs synchronously here, so Vehicles is already updated when
                // PropertyChanged for FilterQuery is raised.
                if (_FilterQuery == value)
                    return;
                _FilterQuery = value;
                filterQueryChanged();
                RaisePropertyChanged(() => FilterQuery);
            }
        }
        private bool _ShowAddButton;
        public bool ShowAddButton
        {
            get { return _ShowAddButton; }
            set
            {
                _ShowAddButton = value;
                RaisePropertyChanged(() => ShowAddButton);
            }
        }

        private bool _ShowBigDataInfo;
        public bool ShowBigDataInfo
        {
            get { return _ShowBigDataInfo; }
            set
            {
                _ShowBigDataInfo = value;
                RaisePropertyChanged(() => ShowBigDataInfo);
            }
        }

        /// <summary>
        /// Set in StartSafeAsync when the first page is full; Prepare does not clear it.
        /// </summary>
        private bool lotOfData;
        public bool BigDataMode
        {
            get { return lotOfData; }
        }

        public bool ShowEmptyItem
        {
            get
            {
                return Param.ShowEmptyItem;
            }
        }

        public override void Prepare()
        {
            this._Vehicles = null;
            this._ShowNoResult = false;
            this._ShowNoValue = false;
            this._ShowBigDataInfo = false;
            this.Title=appManager.Translate("MENU_SETTINGS_MY_VEHICLES");
        }

        /// <summary>
        /// Holds the raw CanCreateVehicle user parameter, read in StartSafeAsync and compared in
        /// onEdit against "No", "OnlyCompany" and "OnlyPersonal".
        /// </summary>
        private string canCreateVehicle;
        protected override void StartSafeAsync()
        {
            this.canCreateVehicle = this.connectedUser.GetParameter(UserParameters.CanCreateVehicle);
            // The Add button stays visible unless the parameter is exactly "No". A role that can
            // define settings always sees it, and null or any other value counts as allowed.
            this.ShowAddButton = this.canCreateVehicle != "No" || connectedUser.UserRole.CanDefineSettings;

            // GetVehicles asks for a page of 100, so a count of 100 means the page is full.
            // Example: 37 vehicles are filtered locally, while a full page leaves allValues empty
            // and searches the server.
            var result = GetVehicles() ?? new List<VehiculeModel>();
            // dans le cas ou la liste est trop grande on ne précharge pas la liste et on fait des requete à la volé en ajoutant aux résultats
            if (result.Count >= 100)
            {
                this.lotOfData = true;
                this.allValues = new List<VehiculeModel> { };
            }
            else
            {
                this.allValues = result;
            }

            // Sets the field, not the property, so the setter's equality check cannot skip this
            // initial filter run.
            this._FilterQuery = string.Empty;
            this.filterQueryChanged();

            if (this.allValues == null)
                this.allValues = new List<VehiculeModel>();

            if (this._Vehicles == null)
            {
                this._Vehicles = new System.Collections.ObjectModel.ObservableCollection<VehiculeModel>();
            }

            InvokeOnMainThread(() =>
            {
                this.refreshAllEmptyPanel();
            });
        }

        private List<VehiculeModel> GetVehicles(string predicate = null)
        {
            // CompanyID falls back to 0 when the user has none. Predicate carries the typed text
            // in big-data mode and is null on the initial load.
            var options = new VehicleQueryOptions()
            {
                CompanyID = connectedUser.CompanyID.GetValueOrDefault(),
                UserID = connectedUser.ID,
                OnlyPrivate = false,
                PageSize = 100,
                Predicate = predicate
            };
            return this.vehicleManager.GetGrantedVehicles(options);
        }

        private void filterQueryChanged()
        {
            var newlist = onFilter();
            if (newlist != null)
                this.Vehicles = new System.Collections.ObjectModel.ObservableCollection<VehiculeModel>(newlist);
            this.refreshAllEmptyPanel();
        }

        private void refreshAllEmptyPanel()
        {
            this.InvokeOnMainThread(() =>
            {
                refreshNoValue();
                refreshNoResult();
                refreshBigDataInfo();
            });
        }

        private void refreshNoResult()
        {
            // The conditional binds last, so this is true only when a source exists, a filter is
            // active (any non-blank text locally, three or more characters in big-data mode) and
            // Vehicles is empty.
            this.ShowNoResult = !this.ShowNoValue && (!this.lotOfData && !string.IsNullOrWhiteSpace(this._FilterQuery) || this.lotOfData && (this._FilterQuery ?? string.Empty).Length >= 3) && this.Vehicles != null ? this.Vehicles.Count == 0 : false;
        }
        private void refreshNoValue()
        {
            // Limited to local mode, since allValues is empty in big-data mode.
            this.ShowNoValue = this.allValues.Count == 0 && !this.lotOfData;
        }

        private void refreshBigDataInfo()
        {
            this.ShowBigDataInfo = (this.lotOfData && (string.IsNullOrEmpty(this._FilterQuery) || this._FilterQuery.Length < 3));
        }


        protected virtual Func<VehiculeModel, bool> FilterPredicate
        {
            get
            {
                // A case-insensitive substring match on Marque, Modele or Immatriculation, after
                // upper-casing and StringHelper.RemoveDiacritics. A vehicle with all three fields
                // empty never matches, even with an empty filter.
                return c => (
                    !string.IsNullOrEmpty(c.Marque) && StringHelper.RemoveDiacritics(c.Marque.ToUpper()).Contains(StringHelper.RemoveDiacritics(this._FilterQuery.ToUpper()))
                                || !string.IsNullOrEmpty(c.Modele) && StringHelper.RemoveDiacritics(c.Modele.ToUpper()).Contains(StringHelper.RemoveDiacritics(this._FilterQuery.ToUpper()))
                                    || !string.IsNullOrEmpty(c.Immatriculation) && StringHelper.RemoveDiacritics(c.Immatriculation.ToUpper()).Contains(StringHelper.RemoveDiacritics(this._FilterQuery.ToUpper())));
            }
        }

        public bool Match(VehiculeModel value, string predicate)
        {
            // Overwrites the shared _FilterQuery without raising PropertyChanged, so the next
            // filter run uses this text too.
            this._FilterQuery = predicate;
            return FilterPredicate(value);
        }


        protected virtual List<VehiculeModel> onFilter()
        {
            if (!this.lotOfData)
                return this.allValues?.Where(FilterPredicate).ToList();

            // No server call is made below three characters, and ShowBigDataInfo tells the user
            // why the list is empty.
            if (this._FilterQuery.Length < 3)
                return new List<VehiculeModel>();

            return this.GetVehicles(this._FilterQuery);
        }

        private List<VehiculeModel> onSearch()
        {
            return new List<VehiculeModel>();
        }

        private void onItemSelected(VehiculeModel item)
        {
            // In selection mode only the ID is returned; otherwise the tap goes to onEdit and its
            // permission checks. ClearSelection sends a vehicle with ID 0 down this same path.
            if (Param.SelectionMode)
            {
                ReturnResult(new NavigationResult { Result = ViewModelResult.Ok, VehicleID = item.ID });
            }
            else
            {
                onEdit(item);
            }
        }

        private void onEdit(VehiculeModel item)
        {
            // "No" denies every edit, "OnlyCompany" denies personal vehicles and "OnlyPersonal"
            // denies company ones. A role that can define settings overrides all three. Example:
            // with "OnlyCompany", a vehicle whose IsVehiculePerso is true shows the alert and
            // opens nothing.
            bool denied = this.canCreateVehicle == "No";
            denied = denied || (this.canCreateVehicle == "OnlyCompany" && item.IsVehiculePerso);
            denied = denied || (this.canCreateVehicle == "OnlyPersonal" && !item.IsVehiculePerso);

            if (denied && !connectedUser.UserRole.CanDefineSettings)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert(new Acr.UserDialogs.AlertConfig
                {
                    OkText = appManager.Translate("OK"),
                    OnAction = () => { return; },
                    Message = appManager.Translate("AXE_VALUE_ADD_DISABLED")
                });
                return;
            }

            var vehicculedit = new VehicleEditViewModel.NavigationParameter { VehicleID = item.ID };
            this.ShowViewModelForResult<VehicleEditViewModel, VehicleEditViewModel.NavigationParameter, VehicleEditViewModel.NavigationResult>(vehicculedit, onEditResult);
        }

        private void onAdd()
        {
            // Uses ShowAddButton as computed in StartSafeAsync, so one rule guards both the button
            // and the command.
            if (!this.ShowAddButton)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert(new Acr.UserDialogs.AlertConfig
                {
                    OkText = appManager.Translate("OK"),
                    OnAction = () => { return; },
                    Message = appManager.Translate("AXE_VALUE_ADD_DISABLED")
                });
                return;
            }
            // Passes a null parameter, and onEditResult handles the outcome the same way as for an
            // edit.
            this.ShowViewModelForResult<VehicleEditViewModel, VehicleEditViewModel.NavigationParameter, VehicleEditViewModel.NavigationResult>(null, onEditResult);
        }

        public ICommand ClearSelection
        {
            get
            {
                return new MvxCommand(() => onItemSelected(new VehiculeModel { ID = 0 }));
            }
        }
        public virtual ICommand ItemSelected
        {
            get
            {
                return new MvxCommand<VehiculeModel>(item => onItemSelected(item));
            }
        }

        public virtual ICommand Add
        {
            get
            {
                return new MvxCommand(() => onAdd());
            }
        }

        private void onEditResult(VehicleEditViewModel.NavigationResult result)
        {
            if (result.Result == ViewModelResult.Ok)
            {
                if (this.Param.SelectionMode)
                {
                    // The result is returned on the view, and the lists below are still updated.
                    RunOnView(() => ReturnResult(new NavigationResult { Result = ViewModelResult.Ok, VehicleID = result.VehicleID }));
                }

                // on detecte si l'existe déja
                VehiculeModel item = Vehicles.FirstOrDefault(a => a.ID == result.VehicleID);

                // Reloads the vehicle from vehicleManager, because the editor's result carries
                // only the ID.
                var newItem = vehicleManager.Get(result.VehicleID);
                // s'il l'element est déja dans la liste on remplace par cet element
                if (item != null)
                {
                    // MAJ graphique 
                    Provider.AutoMapper.DefaultMapper.Mapper.MapToVehiculeModel(newItem, item);
                    // Mapping onto the existing instance and raising every property change
                    // refreshes the bound row without replacing the collection.
                    item.RaiseAllPropertiesChanged();
                }
                else //sinon on ajoute l'element en racine ( puisque c'est un element nouveaux )
                {
                    var valuesList = Vehicles.ToList();
                    valuesList.Add(newItem);

                    // A new vehicle forces a rebuilt collection, sorted with personal vehicles
                    // first (true sorts before false when descending), then by brand, model and
                    // plate.
                    this.Vehicles = new System.Collections.ObjectModel.ObservableCollection<VehiculeModel>(valuesList
                        .OrderByDescending(v => v.IsVehiculePerso)
                        .ThenBy(v => v.Marque)
                        .ThenBy(v => v.Modele)
                        .ThenBy(v => v.Immatriculation)
                        );
                    item = allValues.FirstOrDefault(a => a.ID == result.VehicleID);
                    if (item == null)
                        allValues.Add(newItem); // MAJ de la liste des valeurs
                }

                // on remplace l'element dans la liste de recherche
                item = allValues.FirstOrDefault(a => a.ID == result.VehicleID);
                if (item != null)
                    allValues.Remove(item);
                allValues.Add(newItem); // MAJ de la liste des valeurs
            }
            else if (result.Result == ViewModelResult.Delete)
            {
                // A deletion removes the vehicle from both the displayed list and the search
                // source, whichever of them holds it.
                var item = Vehicles.FirstOrDefault(a => a.ID == result.VehicleID);
                if (item != null)
                    Vehicles.Remove(item);

                item = allValues.FirstOrDefault(a => a.ID == result.VehicleID);
                if (item != null)
                    allValues.Remove(item);
            }
            // Also runs for other results such as a cancel, so the empty-state flags always match
            // the current lists.
            refreshAllEmptyPanel();
        }

        public class NavigationParameter
        {
            public string messageId { get; set; }
            public bool SelectionMode { get; set; }
            public bool ShowEmptyItem { get; set; }
        }

        public class NavigationResult
        {
            public ViewModelResult Result { get; set; }
            public int VehicleID { get; set; }
        }
    }
}
