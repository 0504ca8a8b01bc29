/*
 * Runs a custom camera screen. It checks the camera permission, starts the shared camera view with
 * a stored flash setting, takes a picture and passes the file to a crop activity. The cropped
 * image's URI is returned as this activity's result. OnStart calls onBack, which re-checks the
 * permission, loads the camera when allowed and restores the preview controls; OnStop stops the
 * camera. A capture locks the screen orientation and shows a spinning waiting image, and
 * OnActivityResult then either finishes or returns to the preview. The flash state lives in the
 * flash field and in private shared preferences under "FlashOn".
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using Android.Views;
using Android.Net;
using Android.Content.PM;
using MvvmCross.Plugins.CustomCamera;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.App;
using Android.Widget;
using Android.Views.Animations;

namespace MvvmCross.Plugins.PictureChooser.Droid.CustomCamera
{
    [Activity(Label = "CustomCameraActivity")]
    public class CustomCameraActivity : AppCompatActivity
    {
        private AppCompatImageButton captureButton;
        private AppCompatImageButton backButton;
        private AppCompatImageButton flashButton;
        private AppCompatTextView orientationText;
        private ImageView imgWaiting;

        private CustomCameraView customCameraView;

        /// <summary>
        /// Current flash state. It is read from preferences in loadCamera, flipped by the flash
        /// button, and picks the flash icon in updateFlashView.
        /// </summary>
        private bool flash;

        /// <summary>
        /// Passed to RequestPermissions and matched again in OnRequestPermissionsResult, so both
        /// sides read the same mutable static value.
        /// </summary>
        public static int CameraPermissionRequestCode = 60;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The theme is set before base.OnCreate and SetContentView so the inflated layout is
            // styled by it.
            SetTheme(Resource.Style.MvxCustomCameraTheme_Light);

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.custom_camera_layout);

            customCameraView = FindViewById<CustomCameraView>(Resource.Id.cameraView);
            captureButton = FindViewById<AppCompatImageButton>(Resource.Id.captureButton);
            flashButton = FindViewById<AppCompatImageButton>(Resource.Id.flashButton);
            backButton = FindViewById<AppCompatImageButton>(Resource.Id.backButton);
            orientationText = FindViewById<AppCompatTextView>(Resource.Id.orientationText);
            imgWaiting = FindViewById<ImageView>(Resource.Id.imageWainting);

            captureButton.Click += Button_Click;
            backButton.Click += BackButton_Click;
            flashButton.Click += flashButtonOnClick;

            // Size limits are copied to the shared camera view on every creation, before OnStart
            // reaches Start through onBack and loadCamera.
            CrossCustomCamera.Current.CustomCameraView.MaxPreviewWidth = CustomCameraConfiguration.MaxPreviewWidth;
            CrossCustomCamera.Current.CustomCameraView.MaxPreviewHeight = CustomCameraConfiguration.MaxPreviewHeight;
            CrossCustomCamera.Current.CustomCameraView.MaxPictureHeight = CustomCameraConfiguration.MaxPictureHeight;
        }

        /// <summary>
        /// Starts the back camera with the saved flash setting (default false), then maps display
        /// rotation to camera orientation and label. Rotation90 gives LandscapeHorizontalFlip and
        /// Rotation270 gives LandscapeHorizontal. Rotation180 matches no branch, so the previous
        /// orientation and text stay.
        /// </summary>
        private void loadCamera()
        {
            var preferences = GetSharedPreferences("CustomCameraPreference", FileCreationMode.Private);
            flash = preferences.GetBoolean("FlashOn", false);
            updateFlashView();

            CrossCustomCamera.Current.CustomCameraView.Start(CameraSelection.Back, flash);
            CrossCustomCamera.Current.CustomCameraView.Reset();

            var rotation = GetSystemService(WindowService).JavaCast<IWindowManager>().DefaultDisplay.Rotation;

            if (rotation == SurfaceOrientation.Rotation0)
            {
                CrossCustomCamera.Current.CustomCameraView.CameraOrientation = CameraOrientation.Portrait;
                orientationText.Text = CustomCameraConfiguration.OrientationPortraitText;
            }
            else if (rotation == SurfaceOrientation.Rotation90)
            {
                CrossCustomCamera.Current.CustomCameraView.CameraOrientation = CameraOrientation.LandscapeHorizontalFlip;
                orientationText.Text = CustomCameraConfiguration.OrientationLandscapeText;
            }
            else if (rotation == SurfaceOrientation.Rotation270)
            {
                CrossCustomCamera.Current.CustomCameraView.CameraOrientation = CameraOrientation.LandscapeHorizontal;
                orientationText.Text = CustomCameraConfiguration.OrientationLandscapeText;
            }
        }

        /// <summary>
        /// If the permission is already granted, the camera loads at once. Otherwise loadCamera
        /// runs later from OnRequestPermissionsResult, and only if the user grants it.
        /// </summary>
        private void requestCameraPermission()
        {
            var checkCameraPermissionResult = ContextCompat.CheckSelfPermission(this, Manifest.Permission.Camera);
            if (checkCameraPermissionResult != Permission.Granted)
            {
                string[] permissions = { Manifest.Permission.Camera };
                ActivityCompat.RequestPermissions(this, permissions, CameraPermissionRequestCode);
            }
            else
            {
                loadCamera();
            }
        }

        /// <summary>
        /// Shows a non-cancelable dialog and returns true only when the permission is still missing
        /// and the system says no rationale should be shown. Its Ok button opens this package's
        /// app-details settings page with request code 42. False tells the caller to finish.
        /// </summary>
        private bool showCameraPermissionAlertDialog()
        {
            var alert = ActivityCompat.ShouldShowRequestPermissionRationale(this, Manifest.Permission.Camera);
            if (!alert && ContextCompat.CheckSelfPermission(this, Manifest.Permission.Camera) != Permission.Granted)
            {
                var intent = new Intent();
                intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
                var uri = Android.Net.Uri.FromParts("package", PackageName, null);
                intent.SetData(uri);

                AndroidX.AppCompat.App.AlertDialog.Builder alertDialog = new AndroidX.AppCompat.App.AlertDialog.Builder(this);
                alertDialog.SetMessage(CustomCameraConfiguration.DialogPermissionMessage);
                alertDialog.SetPositiveButton("Ok", (sender, args) =>
                {
                    this.StartActivityForResult(intent, 42);
                });
                alertDialog.SetCancelable(false);
                alertDialog.Show();
                return true;
            }
            return false;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            if (requestCode == CameraPermissionRequestCode)
            {
                // Only exactly one granted result loads the camera. An empty result array takes
                // the denial path.
                if (grantResults.Length == 1 && grantResults[0] == Permission.Granted)
                {
                    loadCamera();
                }
                else
                {
                    var alert = showCameraPermissionAlertDialog();
                    if (!alert)
                    {
                        Finish();
                    }
                }
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            // The permission is re-checked and the camera restarted each time the activity becomes
            // visible, pairing with Stop in OnStop.
            onBack();
        }

        protected override void OnStop()
        {
            base.OnStop();
            CrossCustomCamera.Current.CustomCameraView.Stop();
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            OnBackPressed();
        }

        private void updateFlashView()
        {
            flashButton.SetImageResource(flash ? Resource.Drawable.ic_flash_on : Resource.Drawable.ic_flash_off);
        }

        private void flashButtonOnClick(object sender, EventArgs e)
        {
            flash = !flash;

            // The toggled value is saved before ActiveFlash is tried, so the stored value can
            // differ from the flash field if it is turned back off below.
            var preference = GetSharedPreferences("CustomCameraPreference", FileCreationMode.Private);
            var editor = preference.Edit();
            editor.PutBoolean("FlashOn", flash);
            editor.Apply();

            // Only a failed attempt to turn the flash on is reverted and reported. A failure while
            // turning it off keeps flash false without a message.
            if (!customCameraView.ActiveFlash(flash))
            {
                if (flash)
                {
                    flash = false;
                    Toast.MakeText(this, "No flash on device", ToastLength.Short).Show();
                }
            }

            updateFlashView();
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // Blocks repeated taps until a TakePicture callback re-enables the button.
            captureButton.Enabled = false;

            // Pins the current orientation during capture. Rotation270 gives ReverseLandscape,
            // Rotation90 gives Landscape, and anything else, Rotation180 included, gives Portrait.
            var mDisplay = WindowManager.DefaultDisplay;
            if (mDisplay.Rotation == SurfaceOrientation.Rotation270)
            {
                RequestedOrientation = ScreenOrientation.ReverseLandscape;
            }
            else
            {
                if (mDisplay.Rotation == SurfaceOrientation.Rotation90)
                    RequestedOrientation = ScreenOrientation.Landscape;
                else
                    RequestedOrientation = ScreenOrientation.Portrait;
            }

            // The first callback receives the saved file path, or null. The second hides the
            // camera controls and starts the waiting spinner.
            CrossCustomCamera.Current.CustomCameraView.TakePicture(path =>
            {
                // On a null path, the button is re-enabled and onBack restores the preview, the
                // full-sensor orientation and the permission check.
                if (path == null)
                {
                    captureButton.Enabled = true;
                    onBack();
                    return;
                }

                // RequestCodeCropActivity is the request code matched in OnActivityResult to pick
                // up the cropped image.
                var pictureCropperIntent = new Intent(BaseContext, typeof(MvvmCross.Plugins.PictureChooser.Droid.Crop.CropActivity));
                // The Java file object is disposed once its URI is built. The URI is what goes
                // into the crop intent.
                using (var file = new Java.IO.File(path))
                {
                    var uri = Android.Net.Uri.FromFile(file);
                    pictureCropperIntent.SetData(uri);
                }
                StartActivityForResult(pictureCropperIntent, MvvmCross.Plugins.PictureChooser.Droid.Crop.CropActivity.RequestCodeCropActivity);
            },
            () =>
            {
                imgWaiting.Visibility = ViewStates.Visible;
                customCameraView.Visibility = ViewStates.Gone;
                backButton.Visibility = ViewStates.Gone;
                captureButton.Visibility = ViewStates.Gone;
                orientationText.Visibility = ViewStates.Gone;
                flashButton.Visibility = ViewStates.Gone;
                flashButton.Visibility = ViewStates.Gone;
                captureButton.Enabled = true;

                // Spins the waiting image about its own center, one full turn per 1250 ms. A
                // RepeatCount of -1 repeats it without end.
                var anim = new RotateAnimation(0f, 360f, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f);
                anim.Duration = 1250;
                anim.RepeatMode = RepeatMode.Restart;
                anim.RepeatCount = -1;
                anim.Interpolator = new AccelerateDecelerateInterpolator();
                imgWaiting.StartAnimation(anim);
            });
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // A successful crop hands its URI back to the caller. Code 42 means return from the
            // settings page and always finishes. Any other case, including a cancelled crop, goes
            // back to the live preview.
            if (requestCode == MvvmCross.Plugins.PictureChooser.Droid.Crop.CropActivity.RequestCodeCropActivity && resultCode == Result.Ok)
            {
                var uri = data.Data;
                SetResult(Result.Ok, (new Intent()).SetData(uri)); //return path image 
                Finish();
            }
            else if (requestCode == 42)
            {
                Finish();
            }
            else
            {
                onBack();
            }
        }

        /// <summary>
        /// Re-checks the permission, which may load the camera or prompt the user. It also unlocks
        /// the orientation and reverses the visibility changes made by the capture callback.
        /// </summary>
        private void onBack()
        {
            requestCameraPermission();

            RequestedOrientation = ScreenOrientation.FullSensor;
            imgWaiting.Visibility = ViewStates.Gone;
            customCameraView.Visibility = ViewStates.Visible;
            backButton.Visibility = ViewStates.Visible;
            captureButton.Visibility = ViewStates.Visible;
            orientationText.Visibility = ViewStates.Visible;
            flashButton.Visibility = ViewStates.Visible;
        }

    }
}
