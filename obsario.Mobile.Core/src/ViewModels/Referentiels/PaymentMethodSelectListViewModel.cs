/*
 * Reuses the payment method list in selection mode, keeping its filtering, ordering and item
 * updates.
 */
using obsario.Manager;
using obsario.Mobile.Core.Services;
using obsario.Model;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class PaymentMethodSelectListViewModel : PaymentMethodListViewModel
    {
        #region Private Fields

        [ZendaNoFramework.InjectFieldAttribute]
        private obsario.Provider.ConnectedUser _connectedUser;
        [ZendaNoFramework.InjectFieldAttribute]
        private IAppManager _appManager;
        [ZendaNoFramework.InjectFieldAttribute]
        private IAxeManager _axeManager;

        #endregion Private Fields
        /// <summary>
        /// All three manager accessors return this class's own injected fields.
        /// </summary>
        protected override obsario.Provider.ConnectedUser connectedUser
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

        protected override IAxeManager axeManager
        {
            get
            {
                return _axeManager;
            }
        }

        protected override void StartSafeAsync()
        {
            // SelectionMode is set before base.StartSafeAsync runs so the base startup already
            // sees the list as a selection list.
            Param.SelectionMode = true;

            base.StartSafeAsync();
        }
    }
}
