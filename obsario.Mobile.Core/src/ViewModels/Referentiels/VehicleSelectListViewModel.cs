/*
 * Opens the vehicle list in selection mode by reusing VehicleListViewModel with
 * Param.SelectionMode forced to true, so a tapped vehicle returns its ID instead of opening the
 * editor.
 */
using ZendaNoFramework;
using obsario.Manager;
using obsario.Provider;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class VehicleSelectListViewModel : VehicleListViewModel
    {
        [InjectField]
        private ConnectedUser _connectedUser;
        [InjectField]
        private IAppManager _appManager;
        [InjectField]
        private IVehicleManager _vehicleManager;

        /// <summary>
        /// The base class reads its services only through these virtual properties, so it uses the
        /// fields injected here.
        /// </summary>
        protected override ConnectedUser connectedUser
        {
            get
            {
                return _connectedUser;
            }
        }

        protected override IAppManager appManager
        {
            get
            {
                return _appManager;
            }
        }

        protected override IVehicleManager vehicleManager
        {
            get
            {
                return _vehicleManager;
            }
        }

        protected override void StartSafeAsync()
        {
            // Changes the caller's navigation parameter object itself, before the base load runs.
            this.Param.SelectionMode = true;
            base.StartSafeAsync();
        }
    }
}
