/*
 * Process-wide mutable defaults for camera sizes, button and dialog texts, and crop margin. A
 * setter changes the value for every later reader, with no range checking.
 */
namespace MvvmCross.Plugins.PictureChooser
{
    public static class CustomCameraConfiguration
    {
        public static int MaxPreviewWidth { get; set; } = 1280;

        public static int MaxPreviewHeight { get; set; } = 720;

        public static int MaxPictureHeight { get; set; } = 3840;

        public static string BackButtonText { get; set; } = "Back";

        public static string DoneButtonText { get; set; } = "Done";

        public static string OrientationLandscapeText { get; set; } = "Landscape mode";

        public static string OrientationPortraitText { get; set; } = "Portrait mode";

        /// <summary>
        /// Empty by default, unlike the other texts here.
        /// </summary>
        public static string DialogPermissionMessage { get; set; } = "";

        public static string DialogPermissionOkButton { get; set; } = "Edit";

        public static string DialogPermissionCancelButton { get; set; } = "Later";

        public static int CropViewMargin { get; set; } = 10;
    }
}
