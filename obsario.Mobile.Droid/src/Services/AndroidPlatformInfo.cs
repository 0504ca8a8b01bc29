/*
 * Answers device, app and display queries for shared code on Android by reading build constants,
 * the package manager, system settings, the display and the current activity's theme. The top
 * activity is resolved from the MvvmCross container on each call that needs one, so those calls
 * need an activity to be registered. Store version and push token lookups hand callback-based
 * tasks to listener objects and await them, falling back to fixed values when they throw. Screen
 * bounds are computed once and cached in a field shared by the width and height properties, while
 * theme colors are read again on every property access.
 */
using Android.Util;
using Android.Webkit;
using Java.Util;
using MvvmCross;
using MvvmCross.Platforms.Android;
using obsario.Mobile.Core.Helpers;
using obsario.Mobile.Core.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Google.Android.Play.Core.AppUpdate;
using Android.OS;
using Android.Content;
using _Microsoft.Android.Resource.Designer;
using Android.Views;
using Android.Graphics;
using Android.Content.Res;
using Microsoft.Maui.ApplicationModel;

namespace obsario.Mobile.Droid.Services
{
	[Android.Runtime.Preserve(AllMembers = true)]
	public class AndroidPlatformInfo : IPlatformInfoService
	{
		/// <summary>
		/// Cached window bounds; stays null until ScreenWidth or ScreenHeight is first read, then
		/// both properties reuse the same rectangle.
		/// </summary>
		Rect screenSize;
		public string GetBrand() => global::Android.OS.Build.Manufacturer;
		public string GetModel() => global::Android.OS.Build.Model;
		public string GetOsVersion() => global::Android.OS.Build.VERSION.Release;
		public string GetDeviceName() => Lib.DeviceName.getDeviceName();
		public string GetAppVersion()
		{
			var context = global::Android.App.Application.Context;
			// Flag 0 asks for no extra package details; VersionName is the version string of the
			// installed package.
			var info = context.PackageManager.GetPackageInfo(context.PackageName, 0);
			return info.VersionName;
		}
        public async Task<Version> GetLatestAvailableAppVersionFromStoreAsync()
        {
            try
            {
                IAppUpdateManager appUpdateManager = AppUpdateManagerFactory.Create(global::Android.App.Application.Context);
                var task = appUpdateManager.AppUpdateInfo;
                AndroidPlayCoreListener listener = new AndroidPlayCoreListener();                
                // The same listener receives both the success and the failure callback, and its
                // GetAvailableVersion result is awaited.
                task.AddOnSuccessListener(listener).AddOnFailureListener(listener);
                return await listener.GetAvailableVersion();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            // Reached only when creating the update manager or awaiting the listener throws;
            // callers then get 1.0.0.0.
            return new Version(1, 0, 0, 0);
        }
        public async Task<string> GetPushID()
        {
            try
            {
                if (global::Firebase.Messaging.FirebaseMessaging.Instance != null)
                {
                    var listener = new FirebaseListener();
                    global::Firebase.Messaging.FirebaseMessaging.Instance.GetToken().AddOnCompleteListener(listener);
                    return await listener.GetToken();
                }
            }
            catch (Exception)
            {
            }
            // Returned both when no messaging instance exists and when any step throws, so callers
            // cannot tell the two apart.
            return string.Empty;
        }
        public string GetDeviceID()
        {
            try
            {
                var currentActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
                // Reads the Android ID secure setting through the top activity's content resolver;
                // a failed resolve or a null activity throws here and yields an empty string.
                return global::Android.Provider.Settings.Secure.GetString(currentActivity.Activity.ContentResolver, global::Android.Provider.Settings.Secure.AndroidId);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        public float GetNativeFontSize(float size)
        {
            // Converts a density-independent size to pixels on the main thread and blocks on
            // Result until it finishes; with a density of 2.0, a size of 14 becomes 28.
            return MainThread.InvokeOnMainThreadAsync(() =>
            {
                var displaymetrics = global::Android.App.Application.Context.Resources.DisplayMetrics;
                return TypedValue.ApplyDimension(ComplexUnitType.Dip, size, displaymetrics);
            }).Result;
            
        }
        public int ScreenWidth
        {
            get
            {
                if (screenSize == null)
                {
                    screenSize = GetScreenSizeCompat();
                }
                return screenSize.Width();
            }
        }
        public int ScreenHeight
        {
            get
            {
                if (screenSize == null)
                {
                    screenSize = GetScreenSizeCompat();
                }
                return screenSize.Height();
            }

        }

        #region Private helpers
        Rect GetScreenSizeCompat()
        {
            var currentActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            var act = currentActivity.Activity;
            // From API level R, window metrics give the bounds directly; older releases fall back
            // to the default display size.
            if ((int)global::Android.OS.Build.VERSION.SdkInt >= (int)global::Android.OS.BuildVersionCodes.R)
            {
                return act.WindowManager.CurrentWindowMetrics.Bounds;
            }
            else
            {
                return GetScreenSizeLegacy(act);
            }
        }

        [Obsolete]
        static Rect GetScreenSizeLegacy(global::Android.App.Activity act)
        {
            var display = act.WindowManager.DefaultDisplay;
            global::Android.Graphics.Point size = new global::Android.Graphics.Point();
            display.GetSize(size);
            // The legacy path builds a rectangle anchored at 0,0 from the reported display size.
            return new Rect(0, 0, size.X, size.Y);
        }
        #endregion

        private string GetColorFromTheme(int colorResourceIndex, string defaultHexColor)
        {
            try
            {
                var currentActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
                var act = currentActivity.Activity as global::Android.App.Activity;
                // Reads the attributes listed in the OBSARIOTheme_Base styleable, so
                // colorResourceIndex must be an index into that styleable rather than a resource
                // ID.
                var attrs = act.ObtainStyledAttributes(ResourceConstant.Styleable.OBSARIOTheme_Base);
                var result = attrs.GetColor(colorResourceIndex, global::Android.Graphics.Color.ParseColor(defaultHexColor));
                // The typed array is released only after the color has been read from it.
                attrs.Recycle();
                // Drops the first two hex digits, the alpha byte of an opaque color: 0xFFFF6400
                // gives ffff6400, then #ff6400.
                return "#" + Java.Lang.Integer.ToHexString(result).Substring(2);
            }
            catch (Exception)
            {
                // Any failure, such as having no top activity, yields an empty string rather than
                // the default color.
                return string.Empty;
            }

        }

        /// <summary>
        /// Each property reads the current theme again on every access; the hex argument is used
        /// only when the theme has no value for that attribute.
        /// </summary>
        public string PrimaryColor => GetColorFromTheme(ResourceConstant.Styleable.OBSARIOTheme_Base_primaryColor, "#FFff6400");

        public string TextColor => GetColorFromTheme(ResourceConstant.Styleable.OBSARIOTheme_Base_primaryTextColor, "#000000");
        public string TextColorInverse => GetColorFromTheme(ResourceConstant.Styleable.OBSARIOTheme_Base_primaryTextColorInverse, "#000000");
        public string TextColorLight => GetColorFromTheme(ResourceConstant.Styleable.OBSARIOTheme_Base_midTextColor, "#eeeeee");
        public string TextColorLightInverse => GetColorFromTheme(ResourceConstant.Styleable.OBSARIOTheme_Base_midTextColorInverse, "#eeeeee");
        public string MiddleBarColor => GetColorFromTheme(ResourceConstant.Styleable.OBSARIOTheme_Base_midColor, "#ff232323");
        public string WindowBackgroundColor => GetColorFromTheme(ResourceConstant.Styleable.OBSARIOTheme_Base_windowBackgroundColor, "#ffffff");
    }
}
