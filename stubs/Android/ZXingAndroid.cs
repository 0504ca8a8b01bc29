// Stands in for ZXing.Android.BarcodeReader of ZXing.Net.Mobile (not served): the barcode reader over an Android
// Bitmap, built on the served ZXing.Net reader; the bitmap's pixels are read from its SkiaSharp bitmap.
using SkiaSharp;

namespace ZXing.Android
{
    public class BarcodeReader : ZXing.BarcodeReader<global::Android.Graphics.Bitmap>
    {
        public BarcodeReader() : base(bitmap => Luminance(bitmap))
        {
        }

        static LuminanceSource Luminance(global::Android.Graphics.Bitmap bitmap)
        {
            var sk = bitmap.ToSKBitmap();
            using (var rgba = sk.Copy(SKColorType.Rgba8888))
                return new RGBLuminanceSource(rgba.Bytes, rgba.Width, rgba.Height, RGBLuminanceSource.BitmapFormat.RGBA32);
        }
    }
}
