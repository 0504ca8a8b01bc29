/*
 * Forwards TextureView surface events to a CameraActivity. When the surface becomes available, the
 * camera is opened at the surface's size, and later size changes re-run the activity's transform
 * setup. Returning true on destruction lets the TextureView release the SurfaceTexture itself.
 * Frame updates are ignored.
 */
using Android.Graphics;
using Java.Lang;
using static Android.Views.TextureView;

namespace MvvmCross.Plugins.PictureChooser.Droid.Camera
{
    public class BasicSurfaceTextureListener : Object, ISurfaceTextureListener
    {
        public CameraActivity Activity { get; set; }
        public BasicSurfaceTextureListener(CameraActivity activity)
        {
            Activity = activity;
        }
        public void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height)
        {
            Activity.OpenCamera(width, height);
        }

        public bool OnSurfaceTextureDestroyed(SurfaceTexture surface)
        {
            return true;
        }

        public void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height)
        {
            Activity.ConfigureTransform(width, height);
        }

        public void OnSurfaceTextureUpdated(SurfaceTexture surface)
        {
        }
    }
}
