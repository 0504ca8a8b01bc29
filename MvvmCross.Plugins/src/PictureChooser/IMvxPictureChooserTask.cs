using System;
using System.IO;

namespace MvvmCross.Plugins.PictureChooser
{
    /// <summary>
    /// Takes a picture with the camera or picks one from the gallery, scaled to maxPixelDimension
    /// and compressed to percentQuality; exactly one of the two callbacks runs.
    /// </summary>
    public interface IMvxPictureChooserTask
    {
        void TakePicture(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled);

        void ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled);

        /// <summary>
        /// pictureAvailable gets the scaled picture, the picked file's name and the original file.
        /// </summary>
        void ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality, Action<Stream, string, Stream> pictureAvailable, Action assumeCancelled);
    }
}
