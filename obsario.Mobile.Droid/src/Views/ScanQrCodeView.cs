/*
 * Portrait QR code scanning activity with the orange theme; each time it resumes it asks
 * AndroidHelper to request the camera permission with request code 12345.
 */
using Android.App;
using Android.Content.PM;
using Android.Widget;
using obsario.Mobile.Core.ViewModels;
using obsario.Mobile.Droid.Helpers;
using telveTor.Droid.Util;
using System.Linq.Expressions;
using Android.Content;

namespace obsario.Mobile.Droid.Views
{
    [Activity(
    Theme = "@style/OBSARIOTheme.Orange",
    ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
    ScreenOrientation = ScreenOrientation.Portrait)]
    public class ScanQrCodeView : BaseToolbarActivity<ScanQrCodeViewModel>
    {
        /// <summary>
        /// The camera is the only permission requested.
        /// </summary>
        readonly string[] permissions = { Android.Manifest.Permission.Camera };
        protected override int ContentViewId
        {
            get { return Resource.Layout.scan_qrcode_view; }
        }

        protected override bool UseObsarioTheme { get { return false; } }

        protected override bool SetToolbarEffectMargin { get { return false; } }

        /// <summary>
        /// Calling from OnResume, not OnCreate, repeats the call each time the activity returns to
        /// the foreground.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            AndroidHelper.RequestPermissions(this, permissions, null, 12345);
        }
    }
}
