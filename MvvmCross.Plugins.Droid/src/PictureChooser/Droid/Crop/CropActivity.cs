/*
 * Shows the image named by the intent's data URI in a CanHub CropImageView, lets the user rotate
 * it and adjust the crop rectangle, and returns the cropped image's URI as the activity result.
 * OnCreate decodes a downsampled bitmap on a background task while a spinner runs. Unless Emgu is
 * disabled, it then runs OpenCV contour detection to preset the crop rectangle. Validating starts
 * an asynchronous crop whose result arrives in OnCropImageComplete, which sets the result and
 * finishes. The bitmap field is filled in OnCreate and recycled in OnDestroy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Com.Canhub.Cropper;
using Android.Net;
using Android.Views.Animations;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Emgu.CV.Util;
using AndroidX.Core.View;

namespace MvvmCross.Plugins.PictureChooser.Droid.Crop
{
    /// <summary>
    /// The ConfigurationChanges flags mean orientation and screen-size changes are handled by this
    /// instance rather than by recreating it, so the decoded bitmap and crop state survive
    /// rotation.
    /// </summary>
    [Activity(Label = "CropActivity", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class CropActivity : AppCompatActivity, CropImageView.IOnSetImageUriCompleteListener, CropImageView.IOnCropImageCompleteListener
    {
        CropImageView cropImageView;
        public const int RequestCodeCropActivity = 7633;
        /// <summary>
        /// Source image, read twice during decoding and also passed to the cropper as the place to
        /// write its output.
        /// </summary>
        private Android.Net.Uri imageUri;
        /// <summary>
        /// Decoded, downsampled copy of the source shown in the crop view; it is null if decoding
        /// failed.
        /// </summary>
        private Bitmap bitmap;
        /// <summary>
        /// Being async, OnCreate returns at the await while decoding runs off the UI thread. The
        /// continuation resumes on the UI thread, so the view calls after the await are made there.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            SetTheme(Resource.Style.Theme_AppCompat_Light_NoActionBar);

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.CropView);

            LinearLayout cropLayout = null;
            ImageView imgWaiting = null;
            try
            {
                cropLayout = FindViewById<LinearLayout>(Resource.Id.cropLayout);
                imgWaiting = FindViewById<ImageView>(Resource.Id.imgWaiting);
                // Spinner animation: a full turn about the view's centre every 1250 ms, repeated
                // without end (a RepeatCount of -1).
                RotateAnimation rotateAnimation = new RotateAnimation(0, 360, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f) { Duration = 1250, RepeatMode = RepeatMode.Restart, RepeatCount = -1, Interpolator = new AccelerateDecelerateInterpolator() };
                imgWaiting.StartAnimation(rotateAnimation);

                var display = WindowManager.DefaultDisplay;
#pragma warning disable CS0618 // Le type ou le membre est obsolète
                // The current orientation is pinned while loading so that turning the device
                // cannot change it mid-decode. Rotation270 maps to ReverseLandscape, Rotation90 to
                // Landscape, and both 0 and 180 to Portrait. The finally block releases the lock.
                if (display.Rotation == SurfaceOrientation.Rotation270)
                {
                    RequestedOrientation = ScreenOrientation.ReverseLandscape;
                }
                else if (display.Rotation == SurfaceOrientation.Rotation90)
                {
                    RequestedOrientation = ScreenOrientation.Landscape;
                }
                else
                    RequestedOrientation = ScreenOrientation.Portrait;
#pragma warning restore CS0618 // Le type ou le membre est obsolète

                AppCompatImageButton btnValidate = FindViewById<AppCompatImageButton>(Resource.Id.btnValidateCropping);
                AppCompatImageButton btnCancel = FindViewById<AppCompatImageButton>(Resource.Id.btnCancelCropping);
                AppCompatImageButton btnRotate = FindViewById<AppCompatImageButton>(Resource.Id.btnRotateCropping);

                btnValidate.Click += validateButtonOnClick;
                btnCancel.Click += backButtonOnClick;
                btnRotate.Click += rotateButtonOnClick;

                // Must be a URI that ContentResolver can open, because it is read twice below.
                imageUri = Intent.Data;
                cropImageView = FindViewById<CropImageView>(Resource.Id.cropImageView);
                cropImageView.SetOnSetImageUriCompleteListener(this);
                cropImageView.SetOnCropImageCompleteListener(this);
                // Free-form rectangle with no guidelines, no auto-zoom, fit-center scaling and
                // single-touch handles.
                cropImageView.SetFixedAspectRatio(false);
                cropImageView.SetCropShape(CropImageView.CropShape.Rectangle);
                cropImageView.SetGuidelines(CropImageView.Guidelines.Off);
                cropImageView.AutoZoomEnabled = false;
                cropImageView.SetScaleType(CropImageView.ScaleType.FitCenter);
                cropImageView.SetMultiTouchEnabled(false);

                await Task.Run(() =>
                {
                    // The first pass decodes only the bounds, reading the dimensions without
                    // allocating pixels. The stream is then reopened because this pass consumed
                    // it.
                    var opts = new global::Android.Graphics.BitmapFactory.Options { InJustDecodeBounds = true };
                    using (Stream istr = ContentResolver.OpenInputStream(imageUri))
                    {
                        BitmapFactory.DecodeStream(istr, null, opts);
                        istr.Close();
                    }
                    // The sample size comes from the ratio of the longer side to 1600. For
                    // example, a 4000x3000 image passes 4000/1600 = 2.5 to the helper, which turns
                    // it into the sample size.
                    var opts2 = new global::Android.Graphics.BitmapFactory.Options() { InPurgeable = true, InSampleSize = MvxPictureChooserTask.getPowerOfTwoForSampleRatio(Math.Max(opts.OutHeight, opts.OutWidth) / (float)1600) };
                    using (Stream istr = ContentResolver.OpenInputStream(imageUri))
                    {
                        bitmap = BitmapFactory.DecodeStream(istr, null, opts2);
                        istr.Close();
                    }
                });
                // If decoding yielded nothing, no image is set, but the finally block still
                // reveals the layout.
                if (cropImageView != null && bitmap != null && !bitmap.IsRecycled)
                {
                    cropImageView.SetImageBitmap(bitmap);
                    // Detection runs on the same bitmap shown in the view, so contour coordinates
                    // are used as crop coordinates without scaling. Without Emgu (DisableEmgu) there is no detection.
                    if (!MvxPictureChooserTask.DisableEmgu)
                        getAllPoints(bitmap);
                    try
                    {
                        using (var map = bitmap.Copy(bitmap.GetConfig(), true))
                            map.Recycle();
                    }
                    catch { }
                }

            }
            catch (Java.Lang.Exception ex)
            {
                // Only Java exceptions are caught and traced here. Other exception types are not
                // caught by this clause, though the finally block still runs.
                var msg = ex.Message + "\r\n " + ex.StackTrace;
                MvxPictureChooserTask.TraceFunc?.Invoke(msg);
            }
            finally
            {
                // Runs on success and failure alike: it swaps the spinner for the crop layout and
                // hands orientation back to the sensor.
                if (cropLayout != null)
                    cropLayout.Visibility = ViewStates.Visible;
                if (imgWaiting != null)
                    imgWaiting.Visibility = ViewStates.Gone;
#pragma warning disable CS0618 // Le type ou le membre est obsolète
                RequestedOrientation = ScreenOrientation.FullSensor;
#pragma warning restore CS0618 // Le type ou le membre est obsolète
            }
        }
        /// <summary>
        /// The catch-all absorbs failures such as a null bitmap left by a failed decode.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            try
            {
                cropImageView.Dispose();
                bitmap.Recycle();
                bitmap.Dispose();
            }
            catch { }
        }


        private void rotateButtonOnClick(object sender, EventArgs eventArgs)
        {
            // Each tap turns the displayed image by -90 degrees.
            cropImageView.RotateImage(-90);
        }

        private void backButtonOnClick(object sender, EventArgs eventArgs)
        {
            // Cancelling goes through the back action without calling SetResult, so the caller
            // receives the default cancelled result.
            OnBackPressed();
        }

        private void validateButtonOnClick(object sender, EventArgs eventArgs)
        {
            // JPEG at quality 100 with a requested size of 0x0 and RequestSizeOptions.None, so the
            // output is not resized. imageUri is given as the save target, and the outcome is
            // delivered to OnCropImageComplete.
            cropImageView.CroppedImageAsync(Bitmap.CompressFormat.Jpeg, 100, 0, 0, CropImageView.RequestSizeOptions.None, imageUri);
        }

        /// <summary>
        /// On error, SetResult is skipped and Finish alone gives a cancelled result. On success,
        /// the URI from the cropper is preferred; otherwise the returned bitmap is saved next to
        /// the source as JPEG.
        /// </summary>
        public void OnCropImageComplete(CropImageView view, CropImageView.CropResult result)
        {
            if (result.Error == null)
            {
                Android.Net.Uri uribitmap;
                if (result.UriContent != null)
                {
                    uribitmap = result.UriContent;
                }
                else
                {
                    // This branch handles the case where the cropper returned only a bitmap. It is
                    // written as a JPEG based on the source path, and the URI of that JPEG is handed back.
                    var tick = System.Environment.TickCount;
                    saveAsJpeg(result.Bitmap, imageUri.Path);
                    Console.Out.WriteLine("SAVE CROP :" + (System.Environment.TickCount - tick));
                    // This repeats saveAsJpeg's path computation so the returned URI points at the
                    // file just written, for example "photo.png" becoming "photo.jpg". If the
                    // source path is null, nothing was written and the original URI is returned.
                    var jpgPath = System.IO.Path.ChangeExtension(imageUri.Path, "jpg")?.Replace("\\", "/");
                    uribitmap = jpgPath == null ? imageUri : Android.Net.Uri.FromFile(new Java.IO.File(jpgPath));
                }

                // The caller reads the cropped image's URI from the result intent's data.
                SetResult(Result.Ok, new Intent().SetData(uribitmap));
            }

            Finish();
        }

        public void OnSetImageUriComplete(CropImageView view, Android.Net.Uri uri, Java.Lang.Exception error)
        {
        }

        /// <summary>
        /// Evite d'appeler CSharpImageLibrary car problèmes de CPU/ARM
        /// </summary>
        private void saveAsJpeg(Bitmap btm, string filePath)
        {
            // FileMode.Create overwrites any existing file at the derived path. A null path ends
            // the method without writing anything or recycling the bitmap.
            filePath = System.IO.Path.ChangeExtension(filePath, "jpg")?.Replace("\\", "/");
            if (filePath == null)
                return;

            using (var fs = System.IO.File.Open(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite))
            {
                btm.Compress(Bitmap.CompressFormat.Jpeg, 100, fs);
                fs.Close();
            }
            // The bitmap is recycled after a successful write, so the caller must not use it
            // afterwards.
            btm.Recycle();
        }


        /// <summary>
        /// Resize l'image selon sa plus grande dimension (<paramref name="maxPixeDimension"/> en pixels), libére celle en entrée si un resize a eu lieu
        /// </summary>
        public Bitmap Resize(Bitmap bmp, out float scale, int maxPixeDimension = 1600)
        {
            // Nothing is resized when the longer side already fits. In that case scale stays 1 and
            // the same instance is returned, so the input is not released.
            scale = 1;
            if (Math.Max(bmp.Width, bmp.Height) <= maxPixeDimension)
                return bmp;

            Image<Bgr, byte> img_bgr = bmp.ToImage<Bgr, byte>();

            // Détemination du ratio
            var resizeRatio = Math.Min(maxPixeDimension / (float)img_bgr.Width, maxPixeDimension / (float)img_bgr.Height);
            // For example, 4000x3000 with a limit of 512 gives min(0.128, 0.171) = 0.128, so the
            // result is 512x384. Callers divide by scale to map coordinates back to the original.
            scale = resizeRatio;
            // Resize image
            var newWidth = resizeRatio * img_bgr.Width;
            var newHeight = resizeRatio * img_bgr.Height;
            using (var img_bgrResized = img_bgr.Resize((int)newWidth, (int)newHeight, Inter.Lanczos4))
            {
                // Only on this path is the input bitmap disposed and recycled, so callers must use
                // only the returned bitmap. A recycle failure is traced rather than thrown.
                img_bgr.Dispose();
                try
                {
                    bmp.Recycle();
                    bmp.Dispose();
                }
                catch (Java.Lang.Exception ex)
                {
                    MvxPictureChooserTask.TraceFunc?.Invoke("Cannot recycle bitmap : " + ex.Message);
                }
                // The Lanczos4-resized image becomes a Bitmap by encoding it to JPEG at quality
                // 100 and decoding it again.
                var tabjpeg = img_bgrResized.ToJpegData(100);
                return BitmapFactory.DecodeByteArray(tabjpeg, 0, tabjpeg.Length);
            }
        }

        /// <summary>
        /// Returns the bounding rectangle of the largest contour covering more than a quarter of
        /// the image area, or Empty if none does. For a 512x384 image, a contour needs more than
        /// 49152 square pixels.
        /// </summary>
        System.Drawing.Rectangle getQuadrilateral(VectorOfVectorOfPoint contours, double imageArea)
        {
            double currentMaxArea = 0;
            System.Drawing.Rectangle result = System.Drawing.Rectangle.Empty;
            for (int i = 0; i < contours.Size; i++)
            {
                double area = CvInvoke.ContourArea(contours[i]);
                if (area > currentMaxArea && (area / imageArea) > .25)
                {
                    currentMaxArea = area;
                    result = CvInvoke.BoundingRectangle(contours[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// The grayscale image is blurred with a 3x3 kernel and binarized with Otsu's method, so
        /// the threshold argument of 0 is ignored. Two closing passes then fill small gaps and two
        /// opening passes remove specks, each with a 3x3 rectangle. The temporary Mats are
        /// disposed, but the returned contour vector belongs to the caller.
        /// </summary>
        VectorOfVectorOfPoint getContoursOfBinaryImage(Image<Rgba, byte> image)
        {
            Mat image_bw = new Mat();
            Mat image_t = new Mat();
            Mat image_m = new Mat();

            CvInvoke.CvtColor(image, image_bw, ColorConversion.Rgba2Gray, 4);
            CvInvoke.GaussianBlur(image_bw, image_bw, new System.Drawing.Size(3, 3), 0);
            Mat element = CvInvoke.GetStructuringElement(ElementShape.Rectangle, new System.Drawing.Size(3, 3), new System.Drawing.Point(-1, -1));
            CvInvoke.Threshold(image_bw, image_t, 0, 255, ThresholdType.Otsu);
            CvInvoke.MorphologyEx(image_t, image_t, MorphOp.Close, element, new System.Drawing.Point(-1, -1), 2, BorderType.Default, new MCvScalar());
            CvInvoke.MorphologyEx(image_t, image_m, MorphOp.Open, element, new System.Drawing.Point(-1, -1), 2, BorderType.Default, new MCvScalar());
            CvInvoke.Threshold(image_m, image_m, 0, 255, ThresholdType.Binary);
            VectorOfVectorOfPoint contours = new VectorOfVectorOfPoint();

            // RetrType.List returns every contour without hierarchy, and ChainApproxSimple keeps
            // only the end points of straight runs.
            CvInvoke.FindContours(image_m, contours, null, RetrType.List, ChainApproxMethod.ChainApproxSimple);
            element.Dispose();
            image_bw.Dispose();
            image_m.Dispose();
            image_t.Dispose();
            return contours;
        }

        /// <summary>
        /// Detects a page-like rectangle on a copy scaled down to at most 512 pixels, then scales
        /// it back up by dividing by resdim before setting the crop rectangle. When no resize
        /// occurs, resizedBitmap is the input bitmap itself, so the using block and the Recycle
        /// call apply to it.
        /// </summary>
        private void getPoints(Bitmap bitmap)
        {
            float resdim = 1;
            using (var resizedBitmap = Resize(bitmap, out resdim, 512))
            {
                System.Drawing.Rectangle rect = System.Drawing.Rectangle.Empty;
                Image<Rgba, byte> image = resizedBitmap.ToImage<Rgba, byte>();
                var imageArea = image.Size.Width * image.Size.Height;
                try
                {
                    var contours = getContoursOfBinaryImage(image);
                    rect = getQuadrilateral(contours, imageArea);

                    // A second try on the inverted image happens when nothing was found or the
                    // rectangle nearly fills the frame. For example, on 512x384 a 470x340
                    // rectangle exceeds both 462 and 334, so the inverted image is tried.
                    if (rect.IsEmpty || (rect.Height > image.Height - 50 && rect.Width > image.Width - 50))
                    {
                        using (var image_r = image.Not())
                        {
                            contours = getContoursOfBinaryImage(image_r);
                            rect = getQuadrilateral(contours, imageArea);
                        }
                    }
                }
                catch (System.Exception)
                { }
                image.Dispose();
                if (!rect.IsEmpty)
                {
                    // For example, with resdim 0.128 a left edge of 64 maps back to 500 on the
                    // full-size bitmap.
                    cropImageView.CropRect = new Android.Graphics.Rect((int)(rect.Left / resdim), (int)(rect.Top / resdim), (int)(rect.Right / resdim), (int)(rect.Bottom / resdim));
                }
                resizedBitmap.Recycle();
            }
        }

        /// <summary>
        /// Works directly on the displayed bitmap, so the rectangle it sets on the crop view is in
        /// that bitmap's pixels.
        /// </summary>
        private void getAllPoints(Bitmap bitmap)
        {
            Image<Bgr, byte> image = bitmap.ToImage<Bgr, byte>();
            image.AddWeighted(image, 1.5, 0.2, 0);

            Image<Gray, byte> gray = new Image<Gray, byte>(image.Size);
            CvInvoke.CvtColor(image, gray, ColorConversion.Bgr2Gray);
            Image<Gray, byte> blurred = new Image<Gray, byte>(gray.Size);
            CvInvoke.GaussianBlur(gray, blurred, new System.Drawing.Size(3, 3), 0);
            Image<Gray, byte> canny_output = new Image<Gray, byte>(gray.Size);
            // Adaptive mean thresholding over 15-pixel blocks with an offset of 10 brings out
            // local edges before contours are extracted.
            CvInvoke.AdaptiveThreshold(blurred, canny_output, 400, Emgu.CV.CvEnum.AdaptiveThresholdType.MeanC, Emgu.CV.CvEnum.ThresholdType.Binary, 15, 10);
            VectorOfVectorOfPoint contours = new VectorOfVectorOfPoint();
            Mat hierachy = new Mat();
            CvInvoke.FindContours(canny_output, contours, hierachy, RetrType.List, ChainApproxMethod.ChainApproxSimple);
            canny_output.Dispose();

            //on crée un cadre correspondant à la photo afin de recuperer seulement les contours à l'intérieur de cette photo (de plus de 5 points)
            VectorOfPoint outermostPolygon = new VectorOfPoint(new System.Drawing.Point[] { new System.Drawing.Point(0, 0), new System.Drawing.Point(image.Width, 0), new System.Drawing.Point(image.Width, image.Height), new System.Drawing.Point(0, image.Height) });
            VectorOfVectorOfPoint outermostPolygonVector = new VectorOfVectorOfPoint();
            outermostPolygonVector.Push(outermostPolygon);
            VectorOfVectorOfPoint filteredResults = new VectorOfVectorOfPoint();
            double imageoMainArea = CvInvoke.ContourArea(outermostPolygonVector[0]);
            int cMax = 0;

            // Contours of five points or fewer are dropped as too simple to outline a document.
            for (int i = 0; i < contours.Size; i++)
            {
                if (contours[i].Size > 5)
                {
                    filteredResults.Push(contours[i]);
                }
            }
            CvInvoke.DrawContours(gray, filteredResults, -1, new MCvScalar(0, 255, 0), 2, LineType.EightConnected);
            Image<Gray, byte> imageg = new Image<Gray, byte>(gray.Size);
            CvInvoke.Threshold(gray, imageg, 100, 255, ThresholdType.Otsu);
            // This call replaces the contents of filteredResults with contours found on the
            // thresholded image.
            CvInvoke.FindContours(imageg, filteredResults, hierachy, RetrType.List, ChainApproxMethod.ChainApproxSimple);
            gray.Dispose();
            // Seeding maxArea with contour 0's area means index 0 can never be chosen, so a cMax
            // of 0 means no candidate.
            var maxArea = filteredResults.Size > 0 ? CvInvoke.ContourArea(filteredResults[0]) : 0;

            for (int r = 0; r < filteredResults.Size; r++)
            {
                double area = CvInvoke.ContourArea(filteredResults[r]);
                System.Drawing.Rectangle rect = CvInvoke.BoundingRectangle(filteredResults[r]);
                var areaRect = rect.Height * rect.Width;
                // A candidate must cover less than 99% of the image, which excludes the frame
                // itself, be larger than the best so far, and have a bounding box above 7% of the
                // image. For 1600x1200, that is below 1,900,800 and above 134,400. The search
                // stops at the first candidate whose 20-pixel polygon approximation is convex.
                if ((area < (imageoMainArea * 0.99)) && maxArea < area && (areaRect > imageoMainArea * 0.07))
                {
                    maxArea = area;
                    cMax = r;
                    var approxContour = new VectorOfPoint();
                    CvInvoke.ApproxPolyDP(filteredResults[r], approxContour, 20, true);
                    if (CvInvoke.IsContourConvex(approxContour))
                        break;
                }
            }
            if (cMax != 0)
            {
                var bRect = CvInvoke.BoundingRectangle(filteredResults[cMax]);
                // If the box touches the left edge or comes within 10 pixels of the right edge, it
                // is inset 50 pixels on each side horizontally while keeping its vertical extent.
                // For a width of 1200, that gives 50 to 1150.
                if (bRect.Left == 0 || bRect.Right > image.Width - 10)
                {
                    bRect = new System.Drawing.Rectangle(50, bRect.Top, image.Width - 100, bRect.Height);
                }
                cropImageView.CropRect = new Android.Graphics.Rect(bRect.Left, bRect.Top, bRect.Right, bRect.Bottom);
                image.ROI = bRect;
            }
            else
            {
                // With no candidate, the view's current top and bottom are kept. The left edge
                // becomes 10 and the right edge becomes 10 plus the image width.
                var bRect = new System.Drawing.Rectangle(10, 0, image.Width, image.Height);
                cropImageView.CropRect = new Android.Graphics.Rect(bRect.Left, cropImageView.CropRect.Top, bRect.Right, cropImageView.CropRect.Bottom);
            }

        }
    }
}
