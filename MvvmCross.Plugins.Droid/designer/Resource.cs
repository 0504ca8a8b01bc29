// Stands in for the resource designer class the Android build generates from the plugin's res/ folder (not shipped):
// the ids of the layouts, views, styles and pictures the plugin's screens name, distinct within each kind.
namespace MvvmCross.Plugins.PictureChooser.Droid
{
    public partial class Resource
    {
        public static class Drawable
        {
            public const int ic_flash_off = 0x7f080001;
            public const int ic_flash_on = 0x7f080002;
        }

        public static class Id
        {
            public const int backButton = 0x7f0a0001;
            public const int btnCancelCropping = 0x7f0a0002;
            public const int btnRotateCropping = 0x7f0a0003;
            public const int btnValidateCropping = 0x7f0a0004;
            public const int cameraView = 0x7f0a0005;
            public const int captureButton = 0x7f0a0006;
            public const int cropImageView = 0x7f0a0007;
            public const int cropLayout = 0x7f0a0008;
            public const int flashButton = 0x7f0a0009;
            public const int imageWainting = 0x7f0a000a;
            public const int imgWaiting = 0x7f0a000b;
            public const int orientationText = 0x7f0a000c;
        }

        public static class Layout
        {
            public const int CropView = 0x7f0d0001;
            public const int custom_camera_layout = 0x7f0d0002;
        }

        public static class Style
        {
            public const int MvxCustomCameraTheme_Light = 0x7f130001;
            public const int Theme_AppCompat_Light_NoActionBar = 0x7f130002;
        }
    }
}
