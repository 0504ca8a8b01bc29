/*
 * Wraps the callback-based chooser calls in tasks. Each one creates a TaskCompletionSource, passes
 * its SetResult as the picture callback, and completes with null on cancel.
 */
using System.IO;
using System.Threading.Tasks;
using MvvmCross;

namespace MvvmCross.Plugins.PictureChooser
{
    public static class MvxPictureChooserExtensions
    {
        public static Task<Stream> ChoosePictureFromLibraryAsync(IMvxPictureChooserTask chooser,
            int maxPixelDimension, int percentQuality)
        {
            var task = new TaskCompletionSource<Stream>();
            // Completing twice makes SetResult throw, so the chooser must invoke only one
            // callback, once. The task finishes on whichever thread makes that call.
            chooser.ChoosePictureFromLibrary(maxPixelDimension, percentQuality, task.SetResult,
                () => task.SetResult(null));
            return task.Task;
        }

        public static Task<Stream> TakePictureAsync(IMvxPictureChooserTask chooser, int maxPixelDimension,
            int percentQuality)
        {
            var task = new TaskCompletionSource<Stream>();
            chooser.TakePicture(maxPixelDimension, percentQuality, task.SetResult, () => task.SetResult(null));
            return task.Task;
        }
    }
}
