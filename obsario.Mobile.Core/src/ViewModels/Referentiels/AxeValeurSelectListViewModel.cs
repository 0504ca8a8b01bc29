/*
 * Reuses the axe-value list as a selection list by turning on selection mode before the inherited
 * start runs. Its injected fields are private, so it declares its own fields and property
 * overrides instead of sharing the parent's.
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
    public class AxeValeurSelectListViewModel : AxeValeurListViewModel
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

        protected override void StartSafeAsync()
        {
            // Set before the base call, so the inherited start logic already sees SelectionMode as
            // true.
            Param.SelectionMode = true;
            base.StartSafeAsync();
        }

    }

}
