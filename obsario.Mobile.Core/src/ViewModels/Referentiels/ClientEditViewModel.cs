/*
 * Edit screen for a client value. It hands the shared edit base its injected services, exposes the
 * client's Address for binding with a validation rule, and saves through axeManager.SaveClient.
 */
using ZendaNoFramework;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using obsario.Manager;
using obsario.Model;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class ClientEditViewModel : BaseAxeValeurEditViewModel<ClientModel>
    {
        [InjectField]
        private obsario.Provider.ConnectedUser _connectedUser;
        [InjectField]
        private IAppManager _appManager;
        [InjectField]
        private IAxeManager _axeManager;

        #region dependencies

        protected override obsario.Provider.ConnectedUser connectedUser => _connectedUser;
        protected override IAppManager appManager => _appManager;
        protected override IAxeManager axeManager => _axeManager;

        #endregion

        #region bindings

        public string Address
        {
            get => axeValeur?.Address;
            // The getter tolerates a missing axeValeur, but the setter needs the value to be
            // loaded already.
            set { axeValeur.Address = value; RaisePropertyChanged(() => Address); }
        }

        #endregion

        #region lifecycle

        protected override void OnCreateValidationRules()
        {
            base.AddValidationFor(() => Address);
        }

        protected override void OnSave()
        {
            axeManager.SaveClient(axeValeur, false);
        }

        #endregion
    }
}
