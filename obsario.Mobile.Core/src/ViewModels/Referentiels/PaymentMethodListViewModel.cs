/*
 * Lists payment methods in the base list view model, which pairs them with
 * PaymentMethodEditViewModel; this class supplies the filter, sort and item-update rules.
 */
using obsario.Manager;
using obsario.Mobile.Core.Services;
using obsario.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class PaymentMethodListViewModel : BaseAxeValeurListViewModel<PaymentMethodModel, PaymentMethodEditViewModel>
    {
        #region Private Fields

        [ZendaNoFramework.InjectFieldAttribute]
        private obsario.Provider.ConnectedUser _connectedUser;
        [ZendaNoFramework.InjectFieldAttribute]
        private IAppManager _appManager;
        [ZendaNoFramework.InjectFieldAttribute]
        private IAxeManager _axeManager;

        #endregion Private Fields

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

        #region methods

        #region Overrideable

        protected override List<PaymentMethodModel> onFilter()
        {
            // Case-insensitive substring match: both the translated name and FilterQuery are
            // upper-cased, so "pay" matches a translated name "PayPal".
            return allValues.Where(c => appManager.Translate(c.TradCode).ToUpper().Contains(FilterQuery.ToUpper())).ToList();
        }

        protected override IEnumerable<PaymentMethodModel> onOrder(IEnumerable<PaymentMethodModel> values)
        {
            // Non-pro methods come first, since false orders before true, then each group is
            // sorted by translated name.
            return values.OrderBy(pm => pm.IsPro).ThenBy(pm => appManager.Translate(pm.TradCode));
        }

        protected override void onMapItem(PaymentMethodModel actualValue, PaymentMethodModel newValue)
        {
            // Only IsPro and Type are copied onto the existing item; its other fields keep their
            // current values.
            actualValue.IsPro = newValue.IsPro;
            actualValue.Type = newValue.Type;
        }

        #endregion Overrideable
        #endregion methods
    }
}
