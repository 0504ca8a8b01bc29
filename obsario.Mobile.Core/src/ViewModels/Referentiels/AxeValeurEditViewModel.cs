/*
 * Ties the generic axe-value edit base to AxeValeurModel. The injected user, app manager and axe
 * manager fields reach the base through the overridden properties below.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using obsario.Common;
using obsario.Model;
using obsario.Manager;
using obsario.Provider;
using ZendaNoFramework;
using obsario.Mobile.Core.Services;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class AxeValeurEditViewModel : BaseAxeValeurEditViewModel<AxeValeurModel>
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

        /// <summary>
        /// Adds nothing of its own and only forwards to the base Start.
        /// </summary>
        public override void Start()
        {
            base.Start();
        }

    }

}
