/*
 * Hosts a camera preview on a TextureView using the legacy Android Camera API, and captures,
 * rotates and saves JPEG pictures. Start records the wanted camera and flash setting. The camera
 * opens only once the texture surface exists, either right away or later from
 * OnSurfaceTextureAvailable. setTexture then sizes the picture and preview to matching aspect
 * ratios and starts the preview. TakePicture stores one-shot handlers, and OnPictureTaken rotates
 * the bytes off the UI thread into a fixed file and passes its path back. Focus runs in continuous
 * mode when supported, or is re-triggered by accelerometer movement, and a tap sets explicit focus
 * and metering areas.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.Hardware.Camera2;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Emgu.CV;
using Emgu.CV.Structure;
using Java.Lang;
using Java.Util;
using Java.Util.Concurrent;
using MvvmCross.Plugins.PictureChooser.Droid;
using MvvmCross.Plugins.PictureChooser.Droid.Camera;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace MvvmCross.Plugins.CustomCamera
{
    [Register("Plugin.CustomCamera.CustomCameraView")]
    public class CustomCameraView : FrameLayout, ICustomCameraView, TextureView.ISurfaceTextureListener, Android.Hardware.Camera.IPictureCallback, Android.Hardware.Camera.IAutoFocusCallback, ISensorEventListener, Android.Hardware.Camera.IErrorCallback
    {
        Android.Hardware.Camera camera;
        readonly Activity activity;
        readonly AutoFitTextureView textureView;
        Android.Hardware.Camera.CameraInfo cameraInfo;
        /// <summary>
        /// Surface size reported by OnSurfaceTextureAvailable; used as the layout size and as the
        /// lower bound when choosing a preview size.
        /// </summary>
        int w, h;
        bool isCameraStarted;
        /// <summary>
        /// Rotation derived in setCameraOrientation; rotateBitmap maps it to the angle applied to
        /// the saved JPEG.
        /// </summary>
        int imageRotation;
        /// <summary>
        /// Sensor mounting angle read from CameraInfo.Orientation, one of 0, 90, 180 or 270.
        /// </summary>
        int cameraHardwareRotation;
        /// <summary>
        /// Static, so the choice is shared by every instance and survives when the view is
        /// recreated; None means no choice yet, which Start fills in.
        /// </summary>
        static CameraSelection selectedCamera;
        Action<string> callback;
        bool focusAreaSupported;
        bool meteringAreaSupported;
        /// <summary>
        /// Side, in view pixels, of the square tap focus area; metering uses 1.5 times this.
        /// </summary>
        readonly int focusAreaSize;
        /// <summary>
        /// Inverse of the camera-to-view transform built in openCamera; it maps view pixels into
        /// the driver's -1000..1000 focus coordinate space.
        /// </summary>
        readonly Matrix matrix;
        /// <summary>
        /// Static flag set while an accelerometer-triggered autofocus is in flight and cleared by
        /// AutoFocus on success, so repeated movement does not stack requests.
        /// </summary>
        static bool needsFocus;
        readonly string pictureName = "picture.jpg";
        /// <summary>
        /// Gate for accelerometer autofocus: set true after a camera opens, and false on close and
        /// in TakePicture so focusing does not start during a capture.
        /// </summary>
        bool canSensorAutoFocus;
        readonly ScheduledThreadPoolExecutor autoFocusExecutor = new ScheduledThreadPoolExecutor(1);
        AutoFocus focus;
        SensorManager sensorManager;
        /// <summary>
        /// True when continuous-picture focus is unavailable and the accelerometer path is used
        /// instead; TakePicture then cancels any pending autofocus.
        /// </summary>
        bool isSensorAutoFocus;
        /// <summary>
        /// Time of the last accepted accelerometer sample, in DateTime ticks, used to throttle
        /// movement checks to one per 2000 ms.
        /// </summary>
        long timetick = DateTime.Now.Ticks;
        Action onTaken;
        CameraOrientation cameraOrientation = CameraOrientation.Undefined;
        bool flash = false;

        /// <summary>
        /// Caps on the display size used when picking a preview size.
        /// </summary>
        public int MaxPreviewHeight { get; set; } = 1280;
        public int MaxPreviewWidth { get; set; } = 720;
        /// <summary>
        /// Passed as the width limit, not a height limit, when choosing picture sizes.
        /// </summary>
        public int MaxPictureHeight { get; set; } = 3840;

        public CustomCameraView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The context must be an Activity; the cast throws otherwise.
            activity = (Activity)context;
            focusAreaSize = 300;
            matrix = new Matrix();

            // Takes the orientation and selection of the previously registered view before this
            // instance replaces it in CustomCameraInstance at the end of the constructor.
            if (CustomCameraInstance.CustomCameraView != null)
            {
                selectedCamera = CustomCameraInstance.CustomCameraView.SelectedCamera;
                cameraOrientation = CustomCameraInstance.CustomCameraView.CameraOrientation;
            }

            // The view listens to its own texture, so the camera can be opened in
            // OnSurfaceTextureAvailable once a surface exists.
            textureView = new AutoFitTextureView(context)
            {
                SurfaceTextureListener = this
            };

            var textureParams = new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent, GravityFlags.Center);
            AddView(textureView, textureParams);

            CustomCameraInstance.CustomCameraView = this;
        }

        public CameraSelection SelectedCamera
        {
            get { return selectedCamera; }

            set
            {
                // The field is not assigned here. openCamera records the new value only after the
                // camera opens, so a failed open keeps the old selection.
                if (selectedCamera == value)
                {
                    return;
                }
                openCamera(value);
                setTexture();
            }
        }

        public CameraOrientation CameraOrientation
        {
            get { return cameraOrientation; }
            set
            {
                if (cameraOrientation == value)
                    return;

                // Recomputes rotation, picture and preview sizes against the current camera;
                // setCameraOrientation returns early while no camera is open.
                cameraOrientation = value;
                setCameraOrientation();
            }
        }

        /// <summary>
        /// Returns without calling either handler when no camera is open. Otherwise the handlers
        /// are kept for OnPictureTaken, and this view becomes the error callback so that a camera
        /// error reports a null path through pictureCallback.
        /// </summary>
        public void TakePicture(Action<string> callback, Action onTaken)
        {
            if (camera == null)
            {
                MvxPictureChooserTask.TraceFunc?.Invoke("camera is null");
                return;
            }
            // Stops accelerometer-driven autofocus from starting while the capture is in progress.
            canSensorAutoFocus = false;
            this.callback = callback;
            this.onTaken = onTaken;

            try
            {
                camera.SetErrorCallback(this);
            }
            catch (System.Exception E)
            {
                MvxPictureChooserTask.TraceFunc?.Invoke("SetErrorCallback failed : " + E.Message + " " + E.StackTrace);
            }

            try
            {
                // Only the accelerometer path can leave an autofocus request pending; continuous
                // mode needs no cancel.
                if (isSensorAutoFocus)
                {
                    camera.CancelAutoFocus();
                }

            }
            catch (System.Exception E)
            {
                MvxPictureChooserTask.TraceFunc?.Invoke("CancelAutoFocus failed : " + E.Message + " " + E.StackTrace);
            }

            try
            {
                // Only the JPEG callback is passed; the shutter and raw callbacks are null. A
                // failure is retried once, and if the second attempt also fails it is traced and
                // neither handler runs.
                camera.TakePicture(null, null, this);
            }
            catch (System.Exception E)
            {
                MvxPictureChooserTask.TraceFunc?.Invoke("Take picture failed - try to retake : " + E.Message + " " + E.StackTrace);
                try
                {
                    camera.TakePicture(null, null, this);
                }
                catch (System.Exception E2)
                {
                    MvxPictureChooserTask.TraceFunc?.Invoke("Second take picture failed : " + E2.Message + " " + E2.StackTrace);
                }
            }
        }

        /// <summary>
        /// A camera chosen earlier wins over the argument, so the default Rear applies only while
        /// the selection is None. Orientation is reset to Undefined, and flash is stored for
        /// openCamera to apply.
        /// </summary>
        public void Start(CameraSelection selectedCamera = CameraSelection.Rear, bool flash = false)
        {
            this.flash = flash;
            cameraOrientation = CameraOrientation.Undefined;
            if (CustomCameraView.selectedCamera == CameraSelection.None)
                CustomCameraView.selectedCamera = selectedCamera;

            isCameraStarted = true;

            // If no surface exists yet, isCameraStarted lets OnSurfaceTextureAvailable open the
            // camera later.
            if (textureView?.SurfaceTexture != null)
            {
                openCamera(CustomCameraView.selectedCamera);
                setTexture();
            }
        }

        public void Stop()
        {
            closeCamera();
        }

        public void Reset()
        {
            // Reapplies orientation and sizes and restarts the preview on the camera that is
            // already open.
            setTexture();
        }

        void pictureCallback(string path)
        {
            try
            {
                // The callback is cleared before it is invoked, so it fires at most once per
                // TakePicture; OnError passes a null path through here.
                var task = callback;
                callback = null;
                task(path);
            }
            catch (System.Exception E)
            {
                MvxPictureChooserTask.TraceFunc?.Invoke("pictureCallback failed : " + E.Message + " " + E.StackTrace);
            }
        }

        /// <summary>
        /// Called by the camera with the JPEG bytes. Null or empty data is ignored, and neither
        /// handler runs.
        /// </summary>
        async void Android.Hardware.Camera.IPictureCallback.OnPictureTaken(byte[] data, Android.Hardware.Camera camera)
        {
            // Picture Done
            if (data == null || data.Length == 0)
                return;

            try
            {
                // onTaken runs first, on the calling thread, before the slower rotation and save.
                var taken = onTaken;
                onTaken = null;
                taken();

                // The file name is fixed, so each capture overwrites the previous picture in the
                // app's external files directory.
                var path = Application.Context.GetExternalFilesDir(null).AbsolutePath + "/" + pictureName;

                // Decoding, rotating and re-encoding run on a worker thread; the continuation
                // after the await reports the path.
                await Task.Run(() =>
                {
                    rotateBitmap(path, data);
                });
                pictureCallback(path);
            }
            catch (Java.IO.FileNotFoundException E)
            {
                // Each catch only traces, so after any of these failures the picture callback is
                // not called.
                var trace = MvxPictureChooserTask.TraceFunc;
                if (trace == null)
                    return;

                trace("OnPictureTaken 1 failed : " + E.Message + " " + E.StackTrace);
            }
            catch (Java.IO.IOException E)
            {
                var trace = MvxPictureChooserTask.TraceFunc;
                if (trace == null)
                    return;

                trace("OnPictureTaken 2 failed : " + E.Message + " " + E.StackTrace);
            }
            catch (System.Exception E)
            {
                var trace = MvxPictureChooserTask.TraceFunc;
                if (trace == null)
                    return;

                trace("OnPictureTaken 3 failed : " + E.Message + " " + E.StackTrace);
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file. Write errors are traced and swallowed, so
        /// OnPictureTaken still reports the path even when the write failed.
        /// </summary>
        private void SaveFile(string path, byte[] data)
        {
            try
            {
                using (var FileStream = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    FileStream.Write(data, 0, data.Length);
                    FileStream.Close();
                }
            }
            catch (System.Exception E)
            {
                MvxPictureChooserTask.TraceFunc?.Invoke("SaveFile failed : " + E.Message + " " + E.StackTrace);
            }
        }

        /// <summary>
        /// Derives the preview and image rotations, picks picture and preview sizes, applies them
        /// to the camera and sets the texture's aspect ratio. Any exception is traced, and the
        /// settings in place before the call are kept.
        /// </summary>
        void setCameraOrientation()
        {
            try
            {
                if (camera == null || cameraInfo == null)
                    return;

                Display display = activity.WindowManager.DefaultDisplay;
                int degrees = 0;
                // True when the screen rotation and the sensor mounting differ by 90 degrees, so
                // surface and display width and height are swapped before sizes are matched.
                bool isAspectRotation = false;

                switch (display.Rotation)
                {
                    case SurfaceOrientation.Rotation0:
                        degrees = 0;
                        if (cameraHardwareRotation == 90 || cameraHardwareRotation == 270)
                        {
                            isAspectRotation = true;
                        }
                        break;
                    case SurfaceOrientation.Rotation90:
                        degrees = 90;
                        if (cameraHardwareRotation == 0 || cameraHardwareRotation == 180)
                        {
                            isAspectRotation = true;
                        }
                        break;
                    case SurfaceOrientation.Rotation180:
                        degrees = 180;
                        if (cameraHardwareRotation == 90 || cameraHardwareRotation == 270)
                        {
                            isAspectRotation = true;
                        }
                        break;

                    case SurfaceOrientation.Rotation270:
                        degrees = 270;
                        if (cameraHardwareRotation == 0 || cameraHardwareRotation == 180)
                        {
                            isAspectRotation = true;
                        }
                        break;
                }
                // Example: a rear camera mounted at 90 with the screen at 0 gives mirror(90)=270
                // and (270+0)%360=270, which is mirrored to 90 for the display; imageRotation
                // mirrors it back to 270.
                var cameraScreenRotation = cameraHardwareRotation;
                if (SelectedCamera == CameraSelection.Rear)
                {
                    cameraScreenRotation = mirrorOrientation(cameraHardwareRotation);
                }
                int screenrotation = (cameraScreenRotation + degrees) % 360;
                screenrotation = mirrorOrientation(screenrotation);

                imageRotation = screenrotation;
                if (SelectedCamera == CameraSelection.Rear)
                {
                    imageRotation = mirrorOrientation(imageRotation);
                }

                var parameters = camera.GetParameters();

                DisplayMetrics metrics = new DisplayMetrics();
                display.GetMetrics(metrics);

                // Square sizes are dropped unless they are the only ones offered.
                var sizes = parameters.SupportedPictureSizes.Where(s => s.Height != s.Width).ToList();
                if (sizes.Any() == false)
                {
                    sizes = parameters.SupportedPictureSizes.ToList();
                }

                // Largest supported picture by area; CompareSizesByArea compares long products.
                var maxSupportedPicture = (Android.Hardware.Camera.Size)Collections.Max(sizes, new CompareSizesByArea());
                // Keeps the sizes whose width/height ratio differs from that of the largest size.
                // The largest of these gives a second candidate ratio, which stays 1x1 when every
                // size shares one ratio.
                var sameRatioPictures = sizes.ToList().Where(l => (float)l.Width / (float)l.Height != (float)maxSupportedPicture.Width / (float)maxSupportedPicture.Height).ToList();

                Android.Hardware.Camera.Size maxSupportedSameRatio = new Android.Hardware.Camera.Size(camera, 1, 1);
                if (sameRatioPictures.Any())
                {
                    maxSupportedSameRatio = (Android.Hardware.Camera.Size)Collections.Max(sameRatioPictures, new CompareSizesByArea());
                }

                // Both calls pass 99999 as the minimum and as the height cap, so the largest size
                // of the given ratio with width at most MaxPictureHeight is chosen. Example: with
                // 4000x3000 the largest and 3264x2448 listed, 3264*3000/4000 = 2448 matches, and
                // 4000 exceeds 3840, so 3264x2448 is chosen.
                var bestPicture = chooseOptimalSize(sizes.ToArray(), 99999, 99999, MaxPictureHeight, 99999,
                                                          maxSupportedSameRatio.Width, maxSupportedSameRatio.Height);

                var bestPicture2 = chooseOptimalSize(sizes.ToArray(), 99999, 99999, MaxPictureHeight, 99999,
                                                          maxSupportedPicture.Width, maxSupportedPicture.Height);

                // The taller of the two candidates sets the picture size, and the preview below is
                // matched to that candidate's ratio so the preview and the photo frame the same
                // scene.
                if (bestPicture2.Height > bestPicture.Height)
                {
                    parameters.SetPictureSize(bestPicture2.Width, bestPicture2.Height);
                }
                else
                {
                    parameters.SetPictureSize(bestPicture.Width, bestPicture.Height);
                }

                // Rotates only the preview; saved pictures are rotated separately by rotateBitmap.
                camera.SetDisplayOrientation(screenrotation);

                var size = new Point();
                display.GetSize(size);
                int previewWidth = w;
                int previewHeight = h;
                int displayWidth = size.X;
                int displayHeight = size.Y;
                // Swaps the surface and display dimensions so that they are compared in the
                // sensor's orientation.
                if (isAspectRotation)
                {
                    previewWidth = h;
                    previewHeight = w;

                    displayWidth = size.Y;
                    displayHeight = size.X;
                }

                // Limits the display size used as the upper bound for preview sizes.
                if (displayWidth > MaxPreviewWidth)
                    displayWidth = MaxPreviewWidth;

                if (displayHeight > MaxPreviewHeight)
                    displayHeight = MaxPreviewHeight;

                Android.Hardware.Camera.Size optimalPreviewSize;
                if (bestPicture2.Height > bestPicture.Height)
                {
                    // The surface size is the lower bound: the smallest preview of the ratio at
                    // least that big is used, otherwise the largest smaller one.
                    optimalPreviewSize = chooseOptimalSize(parameters.SupportedPreviewSizes.ToArray(), previewWidth, previewHeight, displayWidth, displayHeight,
                                                               maxSupportedPicture.Width, maxSupportedPicture.Height);
                }
                else
                {
                    optimalPreviewSize = chooseOptimalSize(parameters.SupportedPreviewSizes.ToArray(), previewWidth, previewHeight, displayWidth, displayHeight,
                                                               maxSupportedSameRatio.Width, maxSupportedSameRatio.Height);
                }

                parameters.SetPreviewSize(optimalPreviewSize.Width, optimalPreviewSize.Height);
                camera.SetParameters(parameters);

                // The texture view follows the preview ratio, with width and height swapped
                // outside landscape.
                if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
                {
                    textureView.SetAspectRatio(optimalPreviewSize.Width, optimalPreviewSize.Height);
                }
                else
                {
                    textureView.SetAspectRatio(optimalPreviewSize.Height, optimalPreviewSize.Width);
                }
            }
            catch (System.Exception E)
            {
                MvxPictureChooserTask.TraceFunc?.Invoke("setCameraOrientation failed : " + E.Message + " " + E.StackTrace);
            }
        }

        int mirrorOrientation(int orientation)
        {
            // Mirrors an angle while keeping it in 0..359: 90 gives 270, and 0 gives 0 rather than
            // 360.
            return ((360 - orientation) % 360);
        }

        void rotateBitmap(string path, byte[] data)
        {
            int orientation = 0;
            // Swaps 90 and 270, keeps 180, and maps any other value to 0.
            switch (imageRotation)
            {
                case 90:
                    orientation = 270;
                    break;
                case 180:
                    orientation = 180;
                    break;
                case 270:
                    orientation = 90;
                    break;
                default:
                    orientation = 0;
                    break;
            }

            using (var bitmap = data.ToBitmap())
            {
                using (var image = bitmap.ToImage<Bgr, byte>())
                {
                    // White fills the areas that rotation uncovers, and crop set to false keeps
                    // the whole rotated image.
                    using (var dst = image.Rotate(orientation, new Bgr(255, 255, 255), false))
                    {
                        // Re-encodes the result as JPEG at quality 100.
                        using (var memory = new MemoryStream(dst.ToJpegData(100)))
                        {
                            SaveFile(path, memory.ToArray());
                        }
                    }
                }

                // Frees the bitmap's native pixel memory without waiting for collection.
                bitmap.Recycle();
            }
        }

        /// <summary>
        /// Records the surface size and opens the camera only if Start has already run.
        /// </summary>
        public void OnSurfaceTextureAvailable(SurfaceTexture surface, int w, int h)
        {
            // Returns while the view has no surface yet.
            if (textureView?.SurfaceTexture == null)
            {
                return;
            }
            if (textureView.SurfaceTexture != surface)
            {
                textureView.SurfaceTexture = surface;
            }
            this.w = w;
            this.h = h;

            if (!isCameraStarted)
            {
                return;
            }

            openCamera(selectedCamera);
            setTexture();
        }

        /// <summary>
        /// Considers only sizes within maxWidth by maxHeight whose ratio matches
        /// aspectRatioWidth:aspectRatioHeight, tested in integer arithmetic as Height == Width*h/w.
        /// Among sizes at least as large as the texture, the smallest area wins; otherwise the
        /// largest smaller one wins. With no match, choices[0] is returned unchecked. Example:
        /// ratio 16:9 and a 1280x720 texture, with 1920x1080 and 1280x720 offered, gives 1280x720.
        /// </summary>
        Android.Hardware.Camera.Size chooseOptimalSize(Android.Hardware.Camera.Size[] choices, int textureViewWidth,
                int textureViewHeight, int maxWidth, int maxHeight, int aspectRatioWidth, int aspectRatioHeight)
        {
            var bigEnough = new List<Android.Hardware.Camera.Size>();
            var notBigEnough = new List<Android.Hardware.Camera.Size>();
            int w = aspectRatioWidth;
            int h = aspectRatioHeight;

            for (int i = 0; i < choices.Length; i++)
            {
                Android.Hardware.Camera.Size option = choices[i];
                if (option.Width <= maxWidth && option.Height <= maxHeight &&
                            option.Height == option.Width * h / w)
                {
                    if (option.Width >= textureViewWidth &&
                        option.Height >= textureViewHeight)
                    {
                        bigEnough.Add(option);
                    }
                    else
                    {
                        notBigEnough.Add(option);
                    }
                }
            }

            if (bigEnough.Count > 0)
            {
                return (Android.Hardware.Camera.Size)Collections.Min(bigEnough, new CompareSizesByArea());
            }
            else if (notBigEnough.Count > 0)
            {
                return (Android.Hardware.Camera.Size)Collections.Max(notBigEnough, new CompareSizesByArea());
            }

            return choices[0];
        }

        void setTexture()
        {
            // Needs both a surface and an open camera; it returns early, and only traces the
            // missing-camera case.
            if (textureView?.SurfaceTexture == null)
            {
                return;
            }

            if (camera == null)
            {
                MvxPictureChooserTask.TraceFunc?.Invoke("setTexture camera is null");
                return;
            }

            // Orientation and sizes are applied before StartPreview, so the preview starts at the
            // chosen size.
            setCameraOrientation();

            // Sizes this layout to the surface size reported by OnSurfaceTextureAvailable.
            LayoutParameters.Width = w;
            LayoutParameters.Height = h;
            RequestLayout();

            try
            {
                camera.SetPreviewTexture(textureView.SurfaceTexture);
                camera.StartPreview();
            }
            catch (System.Exception E)
            {
                MvxPictureChooserTask.TraceFunc?.Invoke("SetPreviewTexture failed : " + E.Message + " " + E.StackTrace);
            }
        }

        public void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height)
        {

        }
        public void OnSurfaceTextureUpdated(SurfaceTexture surface)
        {
        }

        public void OnSurfaceChanged(SurfaceTexture holder, int format, int w, int h)
        {
        }

        /// <summary>
        /// The camera is closed first, and returning true lets the TextureView release the surface.
        /// </summary>
        public bool OnSurfaceTextureDestroyed(SurfaceTexture surface)
        {
            closeCamera();
            return true;
        }

        void openCamera(CameraSelection cameraSelection)
        {
            // Closes the current camera before probing, because each matching camera is opened
            // during the scan.
            closeCamera();

            cameraInfo = new Android.Hardware.Camera.CameraInfo();
            var cameraCount = Android.Hardware.Camera.NumberOfCameras;
            var selectedIndex = 0;
            // Starts above any real view angle, so the first matching camera is always accepted.
            var selectedFoV = 360f;
            for (int i = 0; i < cameraCount; i++)
            {
                Android.Hardware.Camera cam = null;
                Android.Hardware.Camera.CameraInfo info = new Android.Hardware.Camera.CameraInfo();
                try
                {
                    Android.Hardware.Camera.GetCameraInfo(i, info);
                    if (info.Facing == cameraSelection.ToCameraFacing())
                    {
                        // Each matching camera is opened briefly only to read its view angle and
                        // is released in finally. If no camera faces the requested way, index 0 is
                        // opened.
                        cam = Android.Hardware.Camera.Open(i);
                        var horizontalOfView = cam.GetParameters().HorizontalViewAngle;
                        if (horizontalOfView < selectedFoV)
                        {   // horizontalOfView의 가장 낮은 FoV(화각)를 찾아줍니다.
                            selectedFoV = horizontalOfView;
                            selectedIndex = i;
                        }
                    }
                }
                catch (System.Exception E)
                {
                    MvxPictureChooserTask.TraceFunc?.Invoke("CustomCameraView TestOpenCamera " + E.Message + " " + E.StackTrace);
                }
                finally
                {
                    cam?.Release();
                }
            }

            try
            {
                camera = Android.Hardware.Camera.Open(selectedIndex);
                Android.Hardware.Camera.GetCameraInfo(selectedIndex, cameraInfo);
                cameraHardwareRotation = cameraInfo.Orientation;
                // The selection is recorded only after the open succeeds.
                selectedCamera = cameraSelection;
                isCameraStarted = true;
            }
            catch (System.Exception E)
            {
                MvxPictureChooserTask.TraceFunc?.Invoke("CustomCameraView OpenCamera " + E.Message + " " + E.StackTrace);
                closeCamera();
                return;
            }

            // Builds the camera-to-view transform: rotate by the mounting angle, scale the
            // 2000-unit driver range to the view, and move the origin to the centre. Its inverse
            // is stored for calculateTapArea and uses the view size at the moment the camera
            // opens.
            Matrix matrix = new Matrix();
            matrix.PostRotate(cameraHardwareRotation);
            matrix.PostScale(Width / 2000f, Height / 2000f);
            matrix.PostTranslate(Width / 2f, Height / 2f);
            matrix.Invert(this.matrix);

            var param = camera.GetParameters();
            if (param == null)
            {
                return;
            }

            var supportedFlashModes = param.SupportedFlashModes;
            // Flash is set to "on" only when requested and supported, and to "off" only when not
            // requested and supported; otherwise the camera default is kept.
            if (supportedFlashModes != null && supportedFlashModes.Contains("on") && flash == true)
            {
                param.FlashMode = "on";
            }
            else if (supportedFlashModes != null && supportedFlashModes.Contains("off") && flash == false)
            {
                param.FlashMode = "off";
            }

            var supportedEffect = param.SupportedColorEffects;
            if (supportedEffect != null && supportedEffect.Contains("none"))
            {
                param.ColorEffect = "none";
            }

            var supportedAntibanding = param.SupportedAntibanding;
            if (supportedAntibanding != null && supportedAntibanding.Contains("auto"))
            {
                param.Antibanding = "auto";
            }

            var supportedSceneModes = param.SupportedSceneModes;
            if (supportedSceneModes != null && supportedSceneModes.Contains("auto"))
            {
                param.SceneMode = "auto";
            }

            var supportedFormats = param.SupportedPictureFormats;
            // The supported list holds boxed Java integers, so the JPEG constant is boxed for
            // Contains.
            if (supportedFormats != null && supportedFormats.Contains(new Java.Lang.Integer((int)ImageFormatType.Jpeg)))
            {
                param.PictureFormat = ImageFormatType.Jpeg;
            }

            camera.SetParameters(param);
            // focusAreaSupported gates resumeContinuousAutofocus, and meteringAreaSupported gates
            // tap metering.
            if (param.MaxNumFocusAreas > 0)
            {
                focusAreaSupported = true;
            }
            if (param.MaxNumMeteringAreas > 0)
            {
                meteringAreaSupported = true;
            }

            // Enables accelerometer autofocus before the focus mode is chosen.
            canSensorAutoFocus = true;
            resumeContinuousAutofocus();
        }

        void closeCamera()
        {
            // Cleared first so accelerometer events stop triggering autofocus; with no camera open
            // this is the only effect.
            canSensorAutoFocus = false;

            if (camera != null)
            {
                try
                {
                    camera.StopPreview();
                    camera.Release();
                }
                catch (System.Exception E)
                {
                    MvxPictureChooserTask.TraceFunc?.Invoke("closeCamera stop failed : " + E.Message + " " + E.StackTrace);
                }
                finally
                {
                    // Cleared even when stopping fails, so later calls see no open camera.
                    camera = null;
                    isCameraStarted = false;
                }

                try
                {
                    // The sensor listener and focus callback are released only in this branch,
                    // where a camera was open.
                    sensorManager?.UnregisterListener(this);
                    sensorManager?.Dispose();
                    focus?.Dispose();
                }

                catch (System.Exception E)
                {
                    MvxPictureChooserTask.TraceFunc?.Invoke("closeCamera sensor/focus failed : " + E.Message + " " + E.StackTrace);
                }
                finally
                {
                    sensorManager = null;
                    focus = null;
                }
            }
        }


        /// <summary>
        /// Cancels any pending autofocus, builds a 300-pixel focus square and a 450-pixel metering
        /// square around the tap, and switches to "auto" focus with those areas at weight 1000
        /// before starting one autofocus. Failures are ignored, and the return value always comes
        /// from the base class.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (camera != null)
            {
                camera.CancelAutoFocus();
                Rect focusRect = calculateTapArea(e.GetX(), e.GetY(), 1f);
                Rect meteringRect = calculateTapArea(e.GetX(), e.GetY(), 1.5f);

                Android.Hardware.Camera.Parameters param = null;
                try
                {
                    param = camera.GetParameters();
                }
                catch (System.Exception)
                {

                }

                if (param != null && param.SupportedFocusModes != null && param.SupportedFocusModes.Contains("auto"))
                {
                    param.FocusMode = "auto";
                    param.FocusAreas = new List<Android.Hardware.Camera.Area>() { new Android.Hardware.Camera.Area(focusRect, 1000) };
                    if (meteringAreaSupported)
                    {
                        param.MeteringAreas = new List<Android.Hardware.Camera.Area>() { new Android.Hardware.Camera.Area(meteringRect, 1000) };
                    }
                    try
                    {
                        camera.SetParameters(param);
                        camera.AutoFocus(this);
                    }
                    catch (System.Exception)
                    {

                    }
                }
            }
            return base.OnTouchEvent(e);
        }

        void resumeContinuousAutofocus()
        {
            // Runs only when focus areas are supported. It clears any tap areas, prefers
            // continuous-picture mode, and otherwise registers the accelerometer listener with a
            // fresh AutoFocus callback and a cleared needsFocus flag.
            if (camera != null && focusAreaSupported)
            {
                var param = camera.GetParameters();
                param.FocusAreas = null;
                isSensorAutoFocus = false;

                if (param.SupportedFocusModes != null && param.SupportedFocusModes.Contains("continuous-picture"))
                {
                    param.FocusMode = "continuous-picture";
                    camera.SetParameters(param);
                }
                else
                {
                    isSensorAutoFocus = true;
                    focus = new AutoFocus();
                    needsFocus = false;
                    sensorManager = (SensorManager)Context.GetSystemService(Context.SensorService);
                    var sensor = sensorManager.GetDefaultSensor(SensorType.Accelerometer);
                    sensorManager.RegisterListener(this, sensor, SensorDelay.Normal);
                }
            }
        }

        Rect calculateTapArea(float x, float y, float coefficient)
        {
            // Side length in pixels: focusAreaSize times the coefficient, so 300 or 450 here.
            var areaSize = Java.Lang.Float.ValueOf(focusAreaSize * coefficient).IntValue();

            // Shifts the square to stay inside the view. Example: 300 pixels at tap (10,10) gives
            // left = clamp(-140, 0, Width-300) = 0, so the square spans 0..300.
            int left = clamp((int)x - areaSize / 2, 0, Width - areaSize);
            int top = clamp((int)y - areaSize / 2, 0, Height - areaSize);
            RectF rectF = new RectF(left, top, left + areaSize, top + areaSize);
            // Converts view pixels to driver coordinates through the inverse matrix from
            // openCamera, then rounds to integers.
            matrix.MapRect(rectF);
            return new Rect((int)System.Math.Round(rectF.Left), (int)System.Math.Round(rectF.Top), (int)System.Math.Round(rectF.Right), (int)System.Math.Round(rectF.Bottom));
        }

        int clamp(int x, int min, int max)
        {
            // max is tested first, so when the view is smaller than the square the result is max
            // even if it is below min.
            if (x > max)
                return max;
            if (x < min)
                return min;
            return x;
        }

        public void OnAutoFocus(bool success, Android.Hardware.Camera camera)
        {

        }

        class CompareSizesByArea : Java.Lang.Object, IComparator
        {
            public int Compare(Java.Lang.Object lhs, Java.Lang.Object rhs)
            {
                var _lhs = (Android.Hardware.Camera.Size)lhs;
                var _rhs = (Android.Hardware.Camera.Size)rhs;
                // Multiplies in long so large sizes cannot overflow int; Signum reduces the result
                // to -1, 0 or 1 for Collections.Min and Max.
                return Java.Lang.Long.Signum((long)_lhs.Width * _lhs.Height - (long)_rhs.Width * _rhs.Height);
            }
        }

        public void OnAccuracyChanged(Sensor sensor, SensorStatus accuracy)
        {

        }

        public void OnSensorChanged(SensorEvent e)
        {
            // Acts only on accelerometer samples while autofocus is enabled, and at most once
            // every 2000 ms.
            if (e.Sensor.Type == SensorType.Accelerometer && canSensorAutoFocus)
            {
                if (new TimeSpan(DateTime.Now.Ticks - timetick).TotalMilliseconds > 2000)
                {
                    timetick = DateTime.Now.Ticks;

                    if (camera == null && focus != null)
                        return;

                    {
                        var values = e.Values;
                        float x = values[0];
                        float y = values[1];
                        float z = values[2];

                        // Squared magnitude over squared gravity, about 1 at rest. Example: x=0,
                        // y=0, z=10.1 gives 102.01/96.17, about 1.06, which triggers a focus.
                        float gForce = (x * x + y * y + z * z) / (SensorManager.StandardGravity * SensorManager.StandardGravity);
                        // needsFocus lets only one movement-triggered autofocus run until
                        // AutoFocus reports success.
                        if (gForce >= 1.05 && needsFocus == false)
                        {
                            needsFocus = true;
                            camera?.AutoFocus(focus);
                        }
                    }
                }
            }
        }

        class AutoFocus : Java.Lang.Object, Android.Hardware.Camera.IAutoFocusCallback
        {
            /// <summary>
            /// Success clears the shared needsFocus so that movement can trigger again; failure
            /// retries at once on the same camera.
            /// </summary>
            public void OnAutoFocus(bool success, Android.Hardware.Camera camera)
            {
                if (success)
                {
                    needsFocus = false;
                }
                else
                {
                    camera.AutoFocus(this);
                }
            }
        }

        public void OnError(CameraError error, Android.Hardware.Camera camera)
        {
            // Reports a null path to the callback pending from TakePicture.
            pictureCallback(null);
        }

        public bool ActiveFlash(bool active)
        {
            // Returns false when no camera is open.
            var param = camera?.GetParameters();
            if(param == null)
            {
                return false;
            }
            var supportedFlashModes = param.SupportedFlashModes;
            // If the requested mode is unsupported, the flash field is unchanged, so the previous
            // state is returned while the parameters are reapplied as they were.
            if ((supportedFlashModes != null && supportedFlashModes.Contains("on")) && (active == true))
            {
                param.FlashMode = "on";
                flash = true;
            }
            else if (supportedFlashModes != null && supportedFlashModes.Contains("off") && active == false)
            {
                param.FlashMode = "off";
                flash = false;
            }
            camera.SetParameters(param);

            return flash;
        }

    }
}
