/*
 * Turns pictures into other forms on Android: ToPdf puts the picture SaveImage writes onto a
 * one-page PDF sized by GetDimension, ConcatVertical stacks decoded pictures into one JPEG, and
 * OnePixelPngStream draws a one-pixel PNG. Each method returning a stream hands back a new
 * MemoryStream rewound to its start, so callers can read it at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Graphics;
using Mivoza.Pdf;
using Mivoza.Pdf.Graphics;
using obsario.Model;

namespace obsario.Mobile.Droid.Services
{
    public partial class AndroidImage
    {
        /// <summary>
        /// Saves the picture at filename (as SaveImage does) and returns it as a one-page PDF whose
        /// page has the picture's size in points.
        /// </summary>
        public MemoryStream ToPdf(Stream stream, string filename, int maxSize, int quality)
        {
            using (var image = SaveImage(stream, filename, maxSize, quality))
            {
                // GetDimension reads from the current position, and its bounds-only decode moves
                // that position, so the stream is rewound before it and again before
                // PdfImage.Load.
                image.Seek(0, SeekOrigin.Begin);
                var dimension = GetDimension(image);
                image.Seek(0, SeekOrigin.Begin);
                var document = new PdfFixedDocument();
                var page = document.Pages.Add();
                // One pixel becomes one point: a 1200 × 800 picture gives a 1200 × 800 point page,
                // with the picture drawn over the whole page from the origin.
                page.Width = (double)dimension.Width;
                page.Height = (double)dimension.Height;
                page.Graphics.DrawImage(PdfImage.Load(image), 0, 0, page.Width, page.Height);
                var pdf = new MemoryStream();
                document.Save(pdf);
                pdf.Seek(0, SeekOrigin.Begin);
                return pdf;
            }
        }

        /// <summary>
        /// The pictures one below the other, left-aligned on a white background as wide as the
        /// widest, as a JPEG at quality 100.
        /// </summary>
        public MemoryStream ConcatVertical(List<MemoryStream> imageStreams)
        {
            // Each input is rewound before decoding, and any stream BitmapFactory cannot decode
            // (null) is left out rather than failing.
            var bitmaps = imageStreams.Select(s =>
            {
                s.Seek(0, SeekOrigin.Begin);
                return BitmapFactory.DecodeStream(s);
            }).Where(b => b != null).ToList();
            try
            {
                // Width is the widest picture and height the sum of heights: 300 × 100 and 200 ×
                // 50 give 300 × 150. With no pictures, Math.Max and DefaultIfEmpty give a 1 × 1
                // bitmap, since CreateBitmap needs sizes above zero.
                using (var result = Bitmap.CreateBitmap(Math.Max(1, bitmaps.Select(b => b.Width).DefaultIfEmpty(1).Max()), Math.Max(1, bitmaps.Sum(b => b.Height)), Bitmap.Config.Argb8888))
                {
                    using (var canvas = new Canvas(result))
                    {
                        // White fills what narrower pictures leave free on their right.
                        canvas.DrawColor(Android.Graphics.Color.White);
                        var top = 0;
                        foreach (var bitmap in bitmaps)
                        {
                            canvas.DrawBitmap(bitmap, 0, top, null);
                            top += bitmap.Height;
                        }
                    }
                    var output = new MemoryStream();
                    result.Compress(Bitmap.CompressFormat.Jpeg, 100, output);
                    output.Seek(0, SeekOrigin.Begin);
                    return output;
                }
            }
            finally
            {
                // The decoded bitmaps' pixel memory is freed even when drawing or compressing
                // throws.
                bitmaps.ForEach(b => b.Recycle());
            }
        }

        /// <summary>
        /// The picture's size in pixels, read without decoding it.
        /// </summary>
        public Dimension GetDimension(Stream file)
        {
            // InJustDecodeBounds fills only OutWidth and OutHeight, which stay -1 when the stream
            // cannot be decoded.
            var options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeStream(file, null, options);
            return new Dimension(options.OutWidth, options.OutHeight);
        }

        /// <summary>
        /// A PNG of one pixel of the given colour.
        /// </summary>
        public Stream OnePixelPngStream(int alpha, int red, int green, int blue)
        {
            using (var bitmap = Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888))
            {
                using (var canvas = new Canvas(bitmap))
                {
                    canvas.DrawColor(Android.Graphics.Color.Argb(alpha, red, green, blue));
                }
                var output = new MemoryStream();
                // PNG is lossless, so the quality value has no effect.
                bitmap.Compress(Bitmap.CompressFormat.Png, 100, output);
                output.Seek(0, SeekOrigin.Begin);
                return output;
            }
        }
    }
}
