/*
 * Handles the legacy Firebase instance ID token-refresh event by logging the new token and then
 * awaiting CoreHelper.RefreshFcmToken.
 */
using Android.App;
using Android.Util;
using Firebase.Iid;
using obsario.Mobile.Core.Helpers;

namespace obsario.Mobile.Droid.FCM
{
	[Service(Exported = true), IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
	[System.Obsolete]
	public class FcmIDService : FirebaseInstanceIdService
	{
		[System.Obsolete]
		public override async void OnTokenRefresh()
		{
			// The token is read only for the debug log, and the refresh call takes no argument.
			string refreshedToken = FirebaseInstanceId.Instance.Token;
			Log.Debug("FcmIDService", "Refreshed token: " + refreshedToken);

			await CoreHelper.RefreshFcmToken();
		}
	}
}
