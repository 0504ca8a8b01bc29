/*
 * Receives Firebase Cloud Messaging pushes and dispatches them by the Type entry in the message
 * data. AutoSync pushes ask SyncHandler for an immediate sync or mark one as required, and
 * Notification pushes post a system notification that opens the login or main view. A missing or
 * unparseable Type is treated as AutoSync. New tokens go to CoreHelper.RefreshFcmToken, whose task
 * is not awaited.
 */
using Android.Content;
using Android.Util;
using ZendaNoFramework;
using Firebase.Messaging;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Core.WebServices;
using obsario.Mobile.Droid.Views;
using obsario.Mobile.Droid.Views.Main;
using obsario.Model.Services;
using System;
using System.Collections.Generic;
using Android.App;
using AndroidX.Core.App;

namespace obsario.Mobile.Droid.FCM
{
	[Service(Exported = true), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
	public class FcmService : FirebaseMessagingService
	{
		public override void OnNewToken(string p0)
		{
			// new FCM token, refreshing
			base.OnNewToken(p0);
			CoreHelper.RefreshFcmToken();
		}

		public override void OnMessageReceived(RemoteMessage message)
		{
			// get message type
			PushMessageType type = parseMessageType(message.Data);

			// Only AutoSync and Notification are handled, and any other parsed type is ignored.
			switch (type)
			{
				case PushMessageType.AutoSync:
				{
					requestAutoSync();
				}
				break;

				case PushMessageType.Notification:
				{
					// Both Title and Text are required, and if either is missing the push is
					// dropped without a sync. NotificationType and Data are optional and stay null
					// when absent.
					if (message.Data.TryGetValue("Title", out var title) && message.Data.TryGetValue("Text", out var text))
					{
						message.Data.TryGetValue("NotificationType", out string notificationType);
						message.Data.TryGetValue("Data", out string payload);

						notify(title, text, notificationType, payload);
					}
				}
				break;
			}
		}

		/// <summary>
		/// Gets notification type
		/// </summary>
		private static PushMessageType parseMessageType(IDictionary<string, string> data)
		{
			// Parsing is case-sensitive, so "Notification" gives Notification while "notification"
			// fails and falls back to AutoSync.
			if (data != null && data.TryGetValue("Type", out var type) && Enum.TryParse(type, false, out PushMessageType pushMessageType))
			{
				return pushMessageType;
			}

			return PushMessageType.AutoSync;
		}

		private static void requestAutoSync()
		{
			Log.Debug("FcmService", $"message at {DateTime.Now:dd/MM/yyyy HH:mm:ss} without data or type --> auto sync");
			// With auto sync turned off, the push is ignored entirely and not even flagged for
			// later.
			if (!AppSettings.AutoSyncEnabled)
				return;

			try
			{
				// An immediate sync runs only when SyncHandler is registered and a current view
				// model exists with AutoSync set, and otherwise only the IsSyncRequired flag is
				// set.
				if (ZendaNo.CanResolve<SyncHandler>() && BaseViewModel.CurrentViewModel != null && BaseViewModel.CurrentViewModel.AutoSync)
					ZendaNo.Resolve<SyncHandler>().RequestAutoSync();
				else
					AppSettings.IsSyncRequired = true;
			}
			catch
			{
				// if autosync couldn't be requested, simply request a sync next time app is opened
				AppSettings.IsSyncRequired = true;
			}
		}

		private void notify(string title, string text, string notificationType, string payload)
		{
			Log.Debug("FcmService", $"message at {DateTime.Now:dd/MM/yyyy HH:mm:ss} of type notification --> notify");
			using NotificationManagerCompat notificationManager = NotificationManagerCompat.From(this);
			var areNotificationsEnabled = notificationManager.AreNotificationsEnabled();
			// When the user has disabled notifications for the app, nothing is posted.
			if (!areNotificationsEnabled)
				return;

			Context appContext = this;
			// try to resolve a page
			System.Type resultView = AppSettings.UserID == 0 ? typeof(LoginView) : typeof(MainView);
			var viewIntent = new Intent(appContext, resultView);
			// The extras are added only when a notification type is present, and Data is then
			// passed even if it is null.
			if (!string.IsNullOrEmpty(notificationType))
			{
				viewIntent.PutExtra("NotificationType", notificationType);
				viewIntent.PutExtra("Data", payload);
			}

			// A random request code keeps each PendingIntent distinct, so UpdateCurrent does not
			// replace the extras of an earlier notification's intent, and Immutable supplies the
			// mutability flag newer Android versions require.
			var pendingIntent = PendingIntent.GetActivity(this, new Random().Next(), viewIntent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
			// On Android 8 and later the notification is shown only if a channel with id OBSARIO
			// exists.
			using var notificationBuilder = new NotificationCompat.Builder(appContext, "OBSARIO")
				.SetSmallIcon(Resource.Drawable.ic_stat_name)
				.SetContentTitle(title)
				.SetContentText(text)
				.SetPriority(NotificationCompat.PriorityDefault)
				.SetContentIntent(pendingIntent)
				.SetStyle(new NotificationCompat.BigTextStyle().BigText(text))
				.SetAutoCancel(true);

			// The id is derived from the title and text hashes, so within one process run a repeat
			// with the same title and text replaces the earlier notification instead of stacking,
			// and an overflowing sum simply wraps.
			var notificationId = title.GetHashCode() + text.GetHashCode();
			notificationManager.Notify(notificationId, notificationBuilder.Build());
		}
	}
}
