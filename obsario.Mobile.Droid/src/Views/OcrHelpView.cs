/*
 * Help screen that fills five ImageViews with drawables decoded at reduced size.
 * decodeSampledBitmapFromResource first reads only the drawable's dimensions, then asks
 * calculateInSampleSize for a power-of-two reduction that keeps the image at least the requested
 * size, then decodes for real with that factor, so large drawables cost less memory. The home
 * indicator is set to "fal-close".
 */
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using AndroidX.CoordinatorLayout.Widget;
using Google.Android.Material.AppBar;
using obsario.Mobile.Core.ViewModels;

namespace obsario.Mobile.Droid.Views
{
    [Activity(
    ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize,
    ScreenOrientation = ScreenOrientation.Portrait
    )]
    public class OcrHelpView : BaseToolbarActivity<OcrHelpViewModel>
    {
        protected override int ContentViewId
        {
            get { return Resource.Layout.ocr_help_view; }
        }
        protected override string HomeIndicator { get { return "fal-close"; } }
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // Requested sizes are width then height: 640x240 for the scan image, 240x640 for the
            // next three, 240x320 for the last.
            FindViewById<ImageView>(Resource.Id.imageHelpScanResize).SetImageBitmap(decodeSampledBitmapFromResource(Resources, Resource.Drawable.scan_login_help, 640, 240));
            FindViewById<ImageView>(Resource.Id.imageHelpOCRResize).SetImageBitmap(decodeSampledBitmapFromResource(Resources, Resource.Drawable.image_help_ocr_resize, 240, 640));
            FindViewById<ImageView>(Resource.Id.imageHelpOCRSight).SetImageBitmap(decodeSampledBitmapFromResource(Resources, Resource.Drawable.image_help_ocr_sight, 240, 640));
            FindViewById<ImageView>(Resource.Id.imageHelpOCRSquare).SetImageBitmap(decodeSampledBitmapFromResource(Resources, Resource.Drawable.image_help_ocr_square, 240, 640));
            FindViewById<ImageView>(Resource.Id.imageHelpOCRHelp).SetImageBitmap(decodeSampledBitmapFromResource(Resources, Resource.Drawable.image_help_ocr_help, 240, 320));
        }
        /// <summary>
        /// Example with OutWidth 2000, OutHeight 1500, reqWidth 240, reqHeight 640: halves are 1000
        /// and 750; 750 &gt;= 640 and 1000 &gt;= 240 double the factor to 2; 750/2 = 375 &lt; 640
        /// stops it, so the decode is about 1000x750, still no smaller than the request.
        /// </summary>
        private int calculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of image
            var height = options.OutHeight;
            var width = options.OutWidth;
            var inSampleSize = 1;

            // An image within both limits keeps factor 1 and is decoded at full size.
            if (height > reqHeight || width > reqWidth)
            {

                var halfHeight = height / 2;
                var halfWidth = width / 2;

                // Calculate the largest inSampleSize value that is a power of 2 and keeps both
                // height and width larger than the requested height and width.
                while ((halfHeight / inSampleSize) >= reqHeight
                        && (halfWidth / inSampleSize) >= reqWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return inSampleSize;
        }
        private Bitmap decodeSampledBitmapFromResource(global::Android.Content.Res.Resources res, int resId, int reqWidth, int reqHeight)
        {

            // First decode with inJustDecodeBounds=true to check dimensions
            var options = new BitmapFactory.Options
            {
                InJustDecodeBounds = true
            };
            // In bounds-only mode the call returns no bitmap; it only fills OutWidth and OutHeight
            // on options.
            BitmapFactory.DecodeResource(res, resId, options);

            // Calculate inSampleSize
            options.InSampleSize = calculateInSampleSize(options, reqWidth, reqHeight);

            // Decode bitmap with inSampleSize set
            options.InJustDecodeBounds = false;
            // The same options now carry the computed InSampleSize, so each dimension is divided
            // by it.
            return BitmapFactory.DecodeResource(res, resId, options);
        }
    }
}
