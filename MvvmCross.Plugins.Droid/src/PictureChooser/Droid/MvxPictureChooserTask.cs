/*
 * Starts a camera or gallery activity for a picture and turns its result into a scaled JPEG for
 * the caller. TakePicture and both ChoosePictureFromLibrary overloads go through start, which
 * stores the size, quality and callbacks in instance fields before starting the activity.
 * ProcessMvxIntentResult reads those fields when the result arrives, so a second request made
 * before the first result comes back replaces the first one's callbacks. The picture is read fully
 * into memory, decoded twice by loadScaledJpeg (bounds, then a subsampled bitmap), and its EXIF
 * orientation is read from the same bytes. A result other than Ok, a missing URI, an undecodable
 * picture or an IOException all end in assumeCancelled.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using MvvmCross.Platforms.Android.Views.Base;
using MvvmCross.Plugins.PictureChooser.Droid.Camera;
using MvvmCross.Plugins.PictureChooser.Droid.CustomCamera;

namespace MvvmCross.Plugins.PictureChooser.Droid
{
    /// <summary>
    /// Takes a picture with the plugin's camera screen (the mode CameraModeView names) or picks one
    /// from the gallery, then hands it on as a JPEG scaled to the maximum dimension asked for.
    /// </summary>
    [Android.Runtime.Preserve(AllMembers = true)]
    public class MvxPictureChooserTask : MvxAndroidTask, IMvxPictureChooserTask
    {
        /// <summary>
        /// Static settings shared by every task instance, so set them before a request. TraceFunc
        /// receives diagnostic lines, including those from CameraActivity.
        /// </summary>
        public static Action<string> TraceFunc { get; set; }
        /// <summary>
        /// Title of the gallery chooser built in ChoosePictureFromLibrary.
        /// </summary>
        public static string PictureMessage { get; set; }
        public static string ProcessingText { get; set; }
        /// <summary>
        /// These three texts are copied into CustomCameraConfiguration on each TakePicture. Left
        /// null, the configuration keeps its current text.
        /// </summary>
        public static string OrientationPortraitText { get; set; }
        public static string OrientationLandscapeText { get; set; }
        public static string DialogPermissionMessage { get; set; }
        /// <summary>
        /// Only CameraMode.Camera2 selects CameraActivity; the default and any other value open
        /// CustomCameraActivity.
        /// </summary>
        public static string CameraModeView { get; set; } = CameraMode.Legacy;
        public static bool DisableEmgu { get; set; }

        /// <summary>
        /// Request codes that tell this task's activity results apart from others the host
        /// receives. ProcessMvxIntentResult ignores any other code.
        /// </summary>
        private const int PickFromLibraryRequest = 30001;
        private const int TakePictureRequest = 30002;

        /// <summary>
        /// Per-request state written by start and read when the result arrives.
        /// </summary>
        private int maxPixelDimension;
        private int percentQuality;
        private Action<Stream, string, Stream> pictureAvailable;
        private Action assumeCancelled;

        public void TakePicture(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled)
        {
            // The camera screens read their texts from the plugin configuration.
            CustomCameraConfiguration.OrientationPortraitText = OrientationPortraitText ?? CustomCameraConfiguration.OrientationPortraitText;
            CustomCameraConfiguration.OrientationLandscapeText = OrientationLandscapeText ?? CustomCameraConfiguration.OrientationLandscapeText;
            CustomCameraConfiguration.DialogPermissionMessage = DialogPermissionMessage ?? CustomCameraConfiguration.DialogPermissionMessage;
            var context = Android.App.Application.Context;
            var intent = CameraModeView == CameraMode.Camera2
                ? new Intent(context, typeof(CameraActivity))
                : new Intent(context, typeof(CustomCameraActivity));
            // The camera path drops the name and the original stream, so the caller gets only the
            // scaled picture.
            start(TakePictureRequest, intent, maxPixelDimension, percentQuality, (scaled, name, original) => pictureAvailable(scaled), assumeCancelled);
        }

        public void ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled)
        {
            ChoosePictureFromLibrary(maxPixelDimension, percentQuality, (scaled, name, original) => pictureAvailable(scaled), assumeCancelled);
        }

        public void ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality, Action<Stream, string, Stream> pictureAvailable, Action assumeCancelled)
        {
            var intent = new Intent(Intent.ActionGetContent);
            intent.SetType("image/*");
            start(PickFromLibraryRequest, Intent.CreateChooser(intent, PictureMessage), maxPixelDimension, percentQuality, pictureAvailable, assumeCancelled);
        }

        private void start(int requestCode, Intent intent, int maxPixelDimension, int percentQuality, Action<Stream, string, Stream> pictureAvailable, Action assumeCancelled)
        {
            this.maxPixelDimension = maxPixelDimension;
            this.percentQuality = percentQuality;
            this.pictureAvailable = pictureAvailable;
            this.assumeCancelled = assumeCancelled;
            StartActivityForResult(requestCode, intent);
        }

        protected override void ProcessMvxIntentResult(MvxIntentResultEventArgs result)
        {
            base.ProcessMvxIntentResult(result);
            if (result.RequestCode != PickFromLibraryRequest && result.RequestCode != TakePictureRequest)
                return;
            // Data?.Data covers a result with no intent as well as one without a URI; both count
            // as cancelled.
            var uri = result.Data?.Data;
            if (result.ResultCode != Result.Ok || uri == null)
            {
                assumeCancelled?.Invoke();
                return;
            }
            try
            {
                byte[] original;
                // The whole picture is buffered because its bytes are used several times: for the
                // bounds, for the decode, for EXIF and again as the original stream.
                using (var input = Android.App.Application.Context.ContentResolver.OpenInputStream(uri))
                using (var buffer = new MemoryStream())
                {
                    input.CopyTo(buffer);
                    original = buffer.ToArray();
                }
                var scaled = loadScaledJpeg(original);
                if (scaled == null)
                {
                    assumeCancelled?.Invoke();
                    return;
                }
                // The original is handed on as a new MemoryStream over the same bytes, starting at
                // position 0.
                pictureAvailable?.Invoke(scaled, uri.LastPathSegment, new MemoryStream(original));
            }
            catch (IOException e)
            {
                // Only IOException is caught here; other exceptions from reading or decoding
                // propagate out of this method.
                TraceFunc?.Invoke("MvxPictureChooserTask: " + e.Message);
                assumeCancelled?.Invoke();
            }
        }

        /// <summary>
        /// Decodes at the power-of-two sample size that keeps the longest side at or above the
        /// maximum, scales it down to the maximum, turns it upright from its EXIF orientation and
        /// writes it as JPEG. A picture that cannot be decoded gives null.
        /// </summary>
        private Stream loadScaledJpeg(byte[] data)
        {
            var bounds = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeByteArray(data, 0, data.Length, bounds);
            // A bounds-only decode allocates no pixels. A zero or negative size means
            // BitmapFactory cannot read the bytes, so the request ends cancelled.
            if (bounds.OutWidth <= 0 || bounds.OutHeight <= 0)
                return null;
            // Example: 4000x3000 with a maximum of 1024 gives ratio 3.9 and sample size 2, so the
            // decode is 2000x1500, which is then scaled by 0.512 to 1024x768. A picture already
            // within the maximum gives a ratio below 1, sample size 1 and no resize.
            var ratio = Math.Max(bounds.OutWidth, bounds.OutHeight) / (float)maxPixelDimension;
            var options = new BitmapFactory.Options { InSampleSize = getPowerOfTwoForSampleRatio(ratio) };
            var bitmap = BitmapFactory.DecodeByteArray(data, 0, data.Length, options);
            var longest = Math.Max(bitmap.Width, bitmap.Height);
            if (longest > maxPixelDimension)
            {
                // Scaling by the longest side keeps the aspect ratio; the truncating casts may
                // leave the shorter side one pixel under the exact value.
                var scale = maxPixelDimension / (float)longest;
                var resized = Bitmap.CreateScaledBitmap(bitmap, (int)(bitmap.Width * scale), (int)(bitmap.Height * scale), true);
                // Each replaced bitmap is recycled at once, freeing its pixels before the next
                // step.
                bitmap.Recycle();
                bitmap = resized;
            }
            // Rotation is applied after scaling, so only the smaller bitmap is turned. At 90 or
            // 270 degrees width and height swap, and the longest side stays at the maximum.
            var rotation = exifRotation(data);
            if (rotation != 0)
            {
                var matrix = new Matrix();
                matrix.PostRotate(rotation);
                var rotated = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
                bitmap.Recycle();
                bitmap = rotated;
            }
            var output = new MemoryStream();
            bitmap.Compress(Bitmap.CompressFormat.Jpeg, percentQuality, output);
            bitmap.Recycle();
            // Rewound so the caller reads the JPEG from its start.
            output.Position = 0;
            return output;
        }

        private static int exifRotation(byte[] data)
        {
            var exif = new ExifInterface(new MemoryStream(data));
            // A missing tag reads as Normal. Mirrored orientations and any other value fall to the
            // default, so they get no rotation.
            switch (exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Orientation.Normal))
            {
                case (int)Orientation.Rotate90: return 90;
                case (int)Orientation.Rotate180: return 180;
                case (int)Orientation.Rotate270: return 270;
                default: return 0;
            }
        }

        /// <summary>
        /// The largest power of two not above the ratio, at least 1: 2.5 gives 2, 5 gives 4.
        /// </summary>
        public static int getPowerOfTwoForSampleRatio(double ratio)
        {
            // Example: 3.9 floors to 3, whose highest set bit is 2. A ratio under 1 floors to 0,
            // which has no set bit, hence the fallback to 1.
            int k = Java.Lang.Integer.HighestOneBit((int)Math.Floor(ratio));
            return k == 0 ? 1 : k;
        }
    }
}
