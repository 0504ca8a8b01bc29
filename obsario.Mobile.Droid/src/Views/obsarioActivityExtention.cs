using System.Linq;


using obsario.Mobile.Droid.Helpers;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross;
using obsario.Model;
using obsario.Mobile.Core;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.ViewModels;
using AndroidX.AppCompat.App;

namespace obsario.Mobile.Droid.Views
{
	/// <summary>
	/// activity extension class
	/// </summary>
	public static class obsarioActivityExtention
	{
		/// <summary>
		/// sets the obsario theme.
		/// </summary>
		/// <param name="activity">Activity.</param>
		public static void SetObsarioTheme(this Android.App.Activity activity)
		{
			var skin = AppSettings.Theme;

			// Unknown or null theme names fall back to orange.
			var resourceId = Resource.Style.AppThemeOrange;
			switch (skin)
			{
				case "Orange":
					resourceId = Resource.Style.AppThemeOrange;
					break;
				case "Blue":
					resourceId = Resource.Style.AppThemeBlue;
					break;

				case "Purple":
					resourceId = Resource.Style.AppThemePurple;
					break;
				case "Green":
					resourceId = Resource.Style.AppThemeGreen;
					break;
				case "Red":
					resourceId = Resource.Style.AppThemeRed;
					break;
				case "Dark":
					resourceId = Resource.Style.AppThemeDark;
					break;
				case "Auto":
				    // Auto follows the system night mode only when the activity applies its theme,
				    // so a later system change needs the activity to be recreated.
				    var mode = activity.Resources.Configuration.UiMode & UiMode.NightMask;
					switch (mode)
					{
						case UiMode.NightYes: 
							resourceId = Resource.Style.AppThemeDark;
							break;
						default: // UiMode.NightNo or UiMode.NightUndefined
							resourceId = Resource.Style.AppThemeOrange;
							break;
					}
					break;
			}
			// SetTheme has effect only before the activity's views are inflated, so callers must
			// call this before SetContentView.
			activity.SetTheme(resourceId);
		}

		/// <summary>
		/// set culture based on settings from user config
		/// </summary>
		/// <param name="activity"></param>
		public static void SetUserCulture(this Android.App.Activity activity)
		{
			// be carfule while coding, because this function will be called on every activity start, see startactivity with mvxactivy

			if (Mvx.IoCProvider.CanResolve<In2fContext>()
			  && obsario.Mobile.Core.Helpers.CoreHelper.Context != null
			  && obsario.Mobile.Core.Helpers.CoreHelper.Context.Me != null
			  && !string.IsNullOrEmpty(obsario.Mobile.Core.Helpers.CoreHelper.Context.Me.Culture))
			{				
				// Every link in the chain is checked first because this runs on every activity
				// start, including before login when no user or culture exists yet.
				var culture = obsario.Mobile.Core.Helpers.CoreHelper.Context.Me.Culture;
				obsario.Mobile.Droid.Helpers.AndroidHelper.Localize(activity, culture);
			}
		}

	}
}
