/*
 * Shows an indeterminate progress dialog in reaction to ISyncEvent state updates, subscribing in
 * the constructor and unsubscribing in Dispose. Dismiss closes the dialog only while the view
 * model that was current when it opened is still current.
 */
using Acr.UserDialogs;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.WebServices;
using obsario.Resources;
using System;

namespace obsario.Mobile.Core.Helpers
{
	public class SyncDialogNotifier : IDisposable
	{
		IProgressDialog pDlg;
		readonly ISyncEvent container;
		readonly bool hidden = false;
		BaseViewModel vm;

		public SyncDialogNotifier(ISyncEvent container, bool hidden = false)
		{
			this.container = container;
			this.container.StateUpdated += stateUpdated;
			this.hidden = hidden;
		}

		public void Dismiss()
		{
			if (pDlg != null)
			{
				// If another view model has become current, the dialog is not disposed here, but
				// the reference is still cleared below.
				if (vm == BaseViewModel.CurrentViewModel)
					pDlg.Dispose();
			}

			pDlg = null;
		}

		public void Dispose()
		{
			container.StateUpdated -= stateUpdated;
			pDlg?.Dispose();
			this.vm = null;
		}

		public SyncDialogNotifier SetMessage(string message)
		{
			stateUpdated(null, new StateUpdateEventArgs() { Message = message, State = SyncState.Syncing });
			return this;
		}

		void stateUpdated(object s, StateUpdateEventArgs e)
		{
			// When hidden is true or the state is Syncing, only PreparingInitialDatabase gets past
			// this check; otherwise any state can open the dialog.
			if ((hidden || e.State == SyncState.Syncing) && e.State != SyncState.PreparingInitialDatabase)
				return;
				
			// Only one dialog is opened; later events do not change its title.
			if (pDlg == null)
			{
				string msg = e.Message;
				// A message "Loading" becomes the title "Loading...", and an empty message stays
				// empty.
				if (!string.IsNullOrEmpty(msg))
					msg += "...";

				vm = BaseViewModel.CurrentViewModel;

				pDlg = UserDialogs.Instance.Progress(new ProgressDialogConfig()
				{
					AutoShow = true,
					Title = msg,
					IsDeterministic = false
				});
			}
		}
	}

	public class StateUpdateEventArgs : EventArgs

	{
		public string Message { get; set; }
		public SyncState State { get; set; }
	}
}
