using ZendaNoFramework;
using obsario.Manager;
using obsario.Model;
using obsario.Provider;
using System;
using System.Collections.Generic;
using System.Linq;
using obsario.Resources;
using obsario.Mobile.Core.ViewModels.Referentiels;

namespace obsario.Mobile.Core.ViewModels.CardIssuing
{
	public class CardTransactionPaymentMethodListViewModel : PaymentMethodSelectListViewModel
	{
		#region InjectedField
		[InjectField]
		ConnectedUser _connectedUser;
		[InjectField]
		IAppManager _appManager;
		[InjectField]
		IAxeManager _axeManager;
		#endregion

		protected override ConnectedUser connectedUser => _connectedUser;
		protected override IAppManager appManager => _appManager;
		protected override IAxeManager axeManager => _axeManager;

		/// <summary>
		/// A payment method is kept only if it is a card flagged IsOBSARIOCard and its translated
		/// name contains FilterQuery, ignoring case.
		/// </summary>
		protected override List<PaymentMethodModel> onFilter()
		{
			// The match is on the translated label, not on TradCode, so results depend on the
			// current language.
			return allValues.Where(pm => appManager.Translate(pm.TradCode).Contains(FilterQuery, StringComparison.OrdinalIgnoreCase)).Where(pm => pm.IsOBSARIOCard).ToList();
		}
	}
}
