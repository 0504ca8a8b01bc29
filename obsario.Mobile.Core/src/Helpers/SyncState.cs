/*
 * Names the states a connection, sign-in, account creation or data sync can report, plus Idle.
 */
using obsario.Model;
using obsario.Resources;
using Humanizer;
using System;
using System.Threading;
using Microsoft.Extensions.Logging;
using obsario.Mobile.Core.WebServices;

namespace obsario.Mobile.Core.Helpers
{
   public enum SyncState
   {
		ConnectingToServer,
		AssociatingDevice,
		Syncing,
		PreparingInitialDatabase,
		DownloadingInitialDatabase,
		Idle,
		Authentification,
		CreatingAccount
	}
	/// <summary>
	/// Inside this namespace, this delegate takes precedence over the imported
	/// System.Threading.TimerCallback.
	/// </summary>
	delegate void TimerCallback(Object state);
}
