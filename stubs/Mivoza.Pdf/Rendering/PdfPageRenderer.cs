// Stand-in for the Mivoza.Pdf SDK's rendering add-on (Mivoza.Pdf.Rendering): a page drawn to a
// picture by pdfium (Docnet.Core), written as PNG or BMP by ImageSharp.
using System;
using System.IO;
using Docnet.Core;
using Docnet.Core.Models;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace Mivoza.Pdf.Rendering
{
    public enum PdfPageImageFormat
    {
        Png,
        Bmp
    }

    public enum PdfRenderingErrorHandling
    {
        /// <summary>A page that cannot be drawn raises the error.</summary>
        ThrowException,
        /// <summary>A page that cannot be drawn gives a blank picture of its size.</summary>
        ContinueRendering
    }

    public class PdfRendererSettings
    {
        public double DpiX { get; set; } = 96;

        public double DpiY { get; set; } = 96;

        public PdfRenderingErrorHandling ErrorHandling { get; set; }
    }

    public class PdfPageRenderer
    {
        static readonly object Sync = new();
        readonly PdfPage page;

        public PdfPageRenderer(PdfPage page)
        {
            this.page = page;
        }

        public void ConvertPageToImage(Stream stream, PdfPageImageFormat format, PdfRendererSettings settings)
        {
            var width = Math.Max(1, (int)Math.Round(page.Width * settings.DpiX / 72));
            var height = Math.Max(1, (int)Math.Round(page.Height * settings.DpiY / 72));
            Image<Bgra32> image;
            try
            {
                image = render(settings.DpiX / 72);
                if (image.Width != width || image.Height != height)
                {
                    // pdfium scales both ways alike; a different vertical resolution is applied after.
                    if (page.Rotation % 180 != 0) (width, height) = (height, width);
                    image.Mutate(x => x.Resize(width, height));
                }
            }
            catch (Exception) when (settings.ErrorHandling == PdfRenderingErrorHandling.ContinueRendering)
            {
                image = new Image<Bgra32>(width, height);
            }
            using (image)
            {
                // pdfium leaves the paper transparent: it is made white, as printed.
                image.Mutate(x => x.BackgroundColor(Color.White));
                if (format == PdfPageImageFormat.Bmp) image.SaveAsBmp(stream); else image.SaveAsPng(stream);
            }
        }

        Image<Bgra32> render(double scale)
        {
            var data = page.Document.ToArray();
            lock (Sync)
            {
                using var doc = DocLib.Instance.GetDocReader(data, new PageDimensions(scale));
                using var reader = doc.GetPageReader(page.Index);
                return Image.LoadPixelData<Bgra32>(reader.GetImage(), reader.GetPageWidth(), reader.GetPageHeight());
            }
        }
    }
}
