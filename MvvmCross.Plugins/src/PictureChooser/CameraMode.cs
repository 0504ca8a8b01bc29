/*
 * String constants naming camera modes, usable wherever plain strings are expected.
 */
namespace MvvmCross.Plugins.PictureChooser
{
    public class CameraMode
    { 
        public const string Legacy = "Legacy";
        public const string Cropping = "Cropping";
        public const string Camera2 = "Camera2";  
    }
}
