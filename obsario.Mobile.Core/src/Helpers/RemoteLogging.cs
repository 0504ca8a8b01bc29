/*
 * Sends log entries to a remote logging web service through a new client per call, and swallows
 * every failure so logging never throws to callers. Error and AnonymError format messages the same
 * way. AnonymError sends no auth, an empty DeviceInfo and no device trace, while the other methods
 * attach device info and auth built by SyncMobileHelper.
 */
using ZendaNoFramework;
using obsario.Mobile.Core.ViewModels.AccountAndSync;
using obsario.Mobile.Core.WebServices;
using obsario.Resources;
using obsario.WebServices;
using System;
using System.Threading.Tasks;

namespace obsario.Mobile.Core.Helpers
{
	public static class RemoteLogging
	{
		public static async Task AnonymError(Exception ex, string message = "")
		{
			try
			{
				// For message "Sync" and an InvalidOperationException "bad", this gives
				// "Sync\r\n[InvalidOperationException] bad"; only one level of inner exception is
				// appended.
				var fmessage = (!string.IsNullOrEmpty(message) ? message + "\r\n" : string.Empty) + "[" + ex.GetType().Name + "] " + ex.Message;
				if (ex.InnerException != null)
					fmessage += "\r\nInnerException -> " + ex.InnerException.GetType().Name + " : " + ex.InnerException.Message;

				using (var ws = new RemoteLoggingWebServiceClient())
				{
					await ws.ErrorAsync(new LoggingRequest()
					{
						Message = fmessage,
						Stacktrace = ex.StackTrace,
						Auth = null,
						DeviceInfo = new DeviceInfo()
					}).ConfigureAwait(false);
				}
			}
			catch { }
		}

		public static async Task Error(Exception ex, string message = "")
		{
			try
			{
				var fmessage = (!string.IsNullOrEmpty(message) ? message + "\r\n" : string.Empty) + "[" + ex.GetType().Name + "] " + ex.Message;
				if (ex.InnerException != null)
					fmessage += "\r\nInnerException -> " + ex.InnerException.GetType().Name + " : " + ex.InnerException.Message;

				using (var ws = new RemoteLoggingWebServiceClient())
				{
					// The stack trace is extended with the device traces; if building device info
					// throws, nothing is sent because the outer catch ends the call.
					await ws.ErrorAsync(new LoggingRequest()
					{
						Message = fmessage,
						Stacktrace = ex.StackTrace + "\r\n\r\nDevice trace :\r\n" + CoreHelper.GetTraces(),
						DeviceInfo = await ZendaNo.Resolve<SyncMobileHelper>().CreateDeviceInfo(),
						Auth = getAuthInfos(),
					});
				}
			}
			catch { }
		}

		public static async Task Debug(string message)
		{
			try
			{
				using (var ws = new RemoteLoggingWebServiceClient())
				{
					await ws.DebugAsync(new LoggingRequest()
					{
						Message = message,
						DeviceInfo = await ZendaNo.Resolve<SyncMobileHelper>().CreateDeviceInfo(),
						Auth = getAuthInfos(),
					});
				}
			}
			catch { }
		}

		public static async Task Warn(string message)
		{
			try
			{
				using (var ws = new RemoteLoggingWebServiceClient())
				{
					await ws.WarnAsync(new LoggingRequest()
					{
						Message = message,
						DeviceInfo = await ZendaNo.Resolve<SyncMobileHelper>().CreateDeviceInfo(),
						Auth = getAuthInfos(),
					});
				}
			}
			catch { }
		}

		/// <summary>
		/// Returns null when building the auth object throws, so the entry is still sent, just
		/// without credentials.
		/// </summary>
		static OBSARIOAuthentification getAuthInfos()
		{
			try
			{
				return ZendaNo.Resolve<SyncMobileHelper>().CreateOBSARIOAuth();
			}
			catch 
			{ 
				return null;
			}
		}
	}
}
