/*
 * Abstract base for the list screens of axis values. It keeps a filter text and a hint text, and
 * both notify bound views when set. A new FilterQuery value is stored before the overridable
 * filterQueryChanged hook runs, so subclasses read the updated text. Notification is raised last.
 * BigDataMode is false unless a subclass overrides it.
 */
using Microsoft.Maui.Media;
using System.Collections.Concurrent;

using MvvmCross.Navigation;
using MvvmCross.Commands;
using MvvmCross.Plugin.PictureChooser;

using obsario.Provider;
using obsario.Model;
using obsario.Model.Enum;
using obsario.Model.Filter;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Managers;
using obsario.Resources.Registrable;

using Acr.UserDialogs;
using ZendaNoFramework;
using obsario.Mobile.Core.Sync;

namespace obsario.Mobile.Core.ViewModels.Referentiels
{
	public abstract class AbsBaseAxeValeurListViewModel : BaseViewModel<BaseAxeValeurListViewModel.NavigationParameter, BaseAxeValeurListViewModel.NavigationResult>
	{
		public string FilterQuery
		{
			get { return _FilterQuery; }
			set
			{
				// Assigning the same text again does nothing, so neither the hook nor the
				// notification fires.
				if (_FilterQuery == value)
					return;

				_FilterQuery = value;
				filterQueryChanged();
				RaisePropertyChanged(() => FilterQuery);
			}
		}
		protected string _FilterQuery = string.Empty;

		public string QueryHint
		{
			get { return _QueryHint; }
			set
			{
				_QueryHint = value;
				RaisePropertyChanged(() => QueryHint);
			}
		}
		protected string _QueryHint = string.Empty;

		protected virtual void filterQueryChanged()
		{
		}

		/// <summary>
		/// Read-only switch that subclasses override to report true.
		/// </summary>
		public virtual bool BigDataMode
		{
			get { return false; }
		}
	}
}
