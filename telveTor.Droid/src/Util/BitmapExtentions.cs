using System;
using System.IO;
using Android.Graphics;

namespace telveTor.Droid.Util.Extentions
{
    public static class BitmapExtentions
    {
        /// <summary>
        /// The bitmap as a JPEG (quality 100) in a stream positioned at its start.
        /// </summary>
        public static Stream ToStream(this Bitmap bitmap)
        {
            var stream = new MemoryStream();
            bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// Scales the bitmap so that its longer side is maxSize, keeping its ratio; a bitmap already
        /// within maxSize is returned itself.
        /// </summary>
        public static Bitmap Resize(this Bitmap bitmap, int maxSize)
        {
            var longest = Math.Max(bitmap.Width, bitmap.Height);
            if (longest <= maxSize)
                return bitmap;
            var ratio = (float)maxSize / longest;
            return Bitmap.CreateScaledBitmap(bitmap, Math.Max(1, (int)(bitmap.Width * ratio)), Math.Max(1, (int)(bitmap.Height * ratio)), true);
        }
    }
}
