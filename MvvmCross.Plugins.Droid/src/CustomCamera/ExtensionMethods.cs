/*
 * Converts the plugin's camera selection and screen rotation values into Android camera types, and
 * moves images between encoded byte arrays and Android bitmaps.
 */
using System.IO;

using Android.Hardware;
using Android.Graphics;
using Android.Views;

namespace MvvmCross.Plugins.CustomCamera
{
    public static class ExtensionMethods
    {
        // Conversions from I-thing to icky Android

        public static CameraFacing ToCameraFacing(this CameraSelection cameraSelection)
        {
            // Any selection other than Front, including values outside the enum, yields the back
            // camera.
            return (cameraSelection == CameraSelection.Front) ? CameraFacing.Front : CameraFacing.Back;
        }

        public static CameraOrientation ToCameraOrientation(SurfaceOrientation surfaceOrientation)
        {
            switch (surfaceOrientation)
            {
                case SurfaceOrientation.Rotation0:
                    return CameraOrientation.Landscape;
                case SurfaceOrientation.Rotation90:
                    return CameraOrientation.Portrait;
                case SurfaceOrientation.Rotation180:
                    return CameraOrientation.LandscapeReverse;
                case SurfaceOrientation.Rotation270:
                    return CameraOrientation.PortraitReverse;
                // Unlisted rotation values fall back to Landscape, the same result as Rotation0.
                default:
                    return CameraOrientation.Landscape;
            }
        }

        public static Bitmap ToBitmap(this byte[] bytes)
        {
            // Decodes the whole array from offset zero, so the bytes must hold a complete encoded
            // image.
            return BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
        }

        public static byte[] ToBytes(Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                // Encodes as JPEG at the maximum quality setting of 100, and ToArray copies the
                // bytes out before the stream is disposed.
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                return stream.ToArray();
            }
        }
    }
}
