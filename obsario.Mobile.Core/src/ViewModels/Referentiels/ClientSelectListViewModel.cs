/*
 * Client list forced into selection mode, so tapping a client returns its ID to the caller instead
 * of opening the editor.
 */
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Core.Helpers;
using obsario.Provider;
using ZendaNoFramework;
using obsario.Helpers;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class ClientSelectListViewModel : ClientListViewModel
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

        protected override void StartSafeAsync()
        {
            // Set before the base start so createQueryOptions already limits the load to the
            // connected user, and item taps return a result.
            Param.SelectionMode = true;
            base.StartSafeAsync();
        }
    }
}
