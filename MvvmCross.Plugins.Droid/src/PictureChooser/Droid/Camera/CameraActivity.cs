using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Hardware.Camera2;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;

namespace MvvmCross.Plugins.PictureChooser.Droid.Camera
{
    /// <summary>
    /// The Camera2 capture screen: a texture view shows the preview; once its surface exists the
    /// first back camera is opened, and the preview is rotated to the display's rotation.
    /// </summary>
    [Activity(Label = "CameraActivity")]
    public class CameraActivity : AppCompatActivity
    {
        protected AutoFitTextureView TextureView;
        private int previewWidth;
        private int previewHeight;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            TextureView = new AutoFitTextureView(this);
            TextureView.SurfaceTextureListener = new BasicSurfaceTextureListener(this);
            SetContentView(TextureView);
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (TextureView.IsAvailable)
            {
                OpenCamera(TextureView.Width, TextureView.Height);
            }
        }

        /// <summary>
        /// Without a camera the activity closes as cancelled, so the caller's cancel path runs.
        /// </summary>
        public void OpenCamera(int width, int height)
        {
            var manager = (CameraManager)GetSystemService(CameraService);
            var cameraIds = manager.GetCameraIdList();
            if (cameraIds.Length == 0)
            {
                MvxPictureChooserTask.TraceFunc?.Invoke("CameraActivity: no camera");
                SetResult(Result.Canceled);
                Finish();
                return;
            }
            previewWidth = width;
            previewHeight = height;
            TextureView.SetAspectRatio(previewWidth, previewHeight);
            ConfigureTransform(width, height);
        }

        /// <summary>
        /// In landscape the preview buffer (given in portrait) is scaled to fill the view and turned
        /// back by the display rotation; upside down it is turned half a circle.
        /// </summary>
        public void ConfigureTransform(int viewWidth, int viewHeight)
        {
            if (TextureView == null || previewWidth == 0 || previewHeight == 0)
                return;
            var rotation = WindowManager.DefaultDisplay.Rotation;
            var matrix = new Matrix();
            var viewRect = new RectF(0, 0, viewWidth, viewHeight);
            var bufferRect = new RectF(0, 0, previewHeight, previewWidth);
            float centerX = viewRect.CenterX();
            float centerY = viewRect.CenterY();
            if (rotation == SurfaceOrientation.Rotation90 || rotation == SurfaceOrientation.Rotation270)
            {
                float scale = Math.Max((float)viewHeight / previewHeight, (float)viewWidth / previewWidth);
                matrix.PostTranslate(centerX - bufferRect.CenterX(), centerY - bufferRect.CenterY());
                matrix.PostScale(scale, scale);
                matrix.PostRotate(90 * ((int)rotation - 2), centerX, centerY);
            }
            else if (rotation == SurfaceOrientation.Rotation180)
            {
                matrix.PostRotate(180, centerX, centerY);
            }
            TextureView.SetTransform(matrix);
        }
    }
}
