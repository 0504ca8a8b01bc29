/*
 * Gives the generic axe-value list base AxeValeurModel rows and AxeValeurEditViewModel as the
 * screen it edits with. The injected user, app manager and axe manager fields reach the base
 * through the overridden properties.
 */
using ZendaNoFramework;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using obsario.Manager;
using obsario.Model;
using obsario.Provider;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class AxeValeurListViewModel : BaseAxeValeurListViewModel<AxeValeurModel, AxeValeurEditViewModel>
    {

        [InjectField]
        private ConnectedUser _connectedUser;

        [InjectField]
        private IAppManager _appManager;

        [InjectField]
        private IAxeManager _axeManager;

        protected override ConnectedUser connectedUser => _connectedUser;
        protected override IAppManager appManager => _appManager;
        protected override IAxeManager axeManager => _axeManager;

    }

}
