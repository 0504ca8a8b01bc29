using MvvmCross.Plugins.PictureChooser;
using Xunit;

namespace obsario.Tests.Mvx;

public class PictureChooserTests
{
    private class CancellingCamera : IMvxPictureChooserTask
    {
        public void TakePicture(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled) => assumeCancelled();
        public void ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality, Action<Stream> pictureAvailable, Action assumeCancelled) => pictureAvailable(new MemoryStream(new byte[] { 1, 2 }));
        public void ChoosePictureFromLibrary(int maxPixelDimension, int percentQuality, Action<Stream, string, Stream> pictureAvailable, Action assumeCancelled) => assumeCancelled();
    }

    [Fact]
    public async Task A_cancelled_picture_completes_with_null_and_a_picked_one_with_its_stream()
    {
        var chooser = new CancellingCamera();

        Assert.Null(await MvxPictureChooserExtensions.TakePictureAsync(chooser, 1600, 80));
        Assert.Equal(2, (await MvxPictureChooserExtensions.ChoosePictureFromLibraryAsync(chooser, 1600, 80)).Length);
    }
}
