/*
 * Client list built on the generic axis-value list, using ClientEditViewModel as its editor. It
 * copies Address back after an edit and replaces the default in-memory filter.
 */
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using obsario.Helpers;
using obsario.Manager;
using obsario.Model;
using obsario.Mobile.Core.Helpers;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.Linq;
using ZendaNoFramework;
using obsario.Mobile.Core.ViewModels.Expense;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
    public class ClientListViewModel : BaseAxeValeurListViewModel<ClientModel, ClientEditViewModel>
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

		protected override void onMapItem(ClientModel actualValue, ClientModel newValue)
		{
			actualValue.Address = newValue.Address;
		}

		protected override List<ClientModel> onFilter()
		{
			string predicate = FilterQuery.ToUpper();
			// Matches the translated name or a non-null Address, not Code. Example: the query
			// "lyon" matches a client whose address contains "Lyon". Used only for small axes;
			// large ones go through the server search.
			return allValues.Where(c => appManager.Translate(c.TradCode).ToUpper().Contains(predicate) || (c.Address != null && c.Address.ToUpper().Contains(predicate))).ToList();
		}
	}
}
