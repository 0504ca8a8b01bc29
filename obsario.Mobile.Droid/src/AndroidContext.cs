using Emgu.CV;
using MvvmCross.Plugins.PictureChooser.Droid;
using obsario.Model;

namespace obsario.Mobile.Droid
{
    /// <summary>
    /// The request context of the Android app: platform ANDROID, and whether the Emgu image
    /// library can be used.
    /// </summary>
    public class AndroidContext : MobileContext
    {
        public AndroidContext() : base(new ObsarioContextOptions { Platform = obsarioPlatform.ANDROID })
        {
        }

        /// <summary>
        /// False when the user's settings turn Emgu off or its native library is not on the device.
        /// </summary>
        public static bool EmguAvailable
        {
            get { return !MvxPictureChooserTask.DisableEmgu && CvInvoke.CheckLibraryLoaded(); }
        }
    }
}
