// Stand-in for the Mivoza.Pdf SDK's content extraction (Mivoza.Pdf.Content): the words of a page with
// their corners and the images it shows, read by PdfPig.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mivoza.Pdf.Graphics;
using SixLabors.ImageSharp;
using UglyToad.PdfPig.Content;

namespace Mivoza.Pdf.Content
{
    public enum PdfVisualImageFormat
    {
        Unknown,
        Jpeg,
        Raw
    }

    public enum PdfVisualImageSaveFormat
    {
        Png
    }

    public class PdfContentExtractor
    {
        readonly PdfPage page;

        public PdfContentExtractor(PdfPage page)
        {
            this.page = page;
        }

        Page readPage() => page.Document.Reader.GetPage(page.Index + 1);

        /// <summary>
        /// The words of the page. Corners run bottom-left, bottom-right, top-right, top-left, in page
        /// coordinates with the origin at the top-left corner.
        /// </summary>
        public List<PdfTextWord> ExtractWords()
        {
            var p = readPage();
            var h = p.Height;
            return p.GetWords().Select(w => new PdfTextWord(w.Text, new[]
            {
                new PdfPoint(w.BoundingBox.Left, h - w.BoundingBox.Bottom),
                new PdfPoint(w.BoundingBox.Right, h - w.BoundingBox.Bottom),
                new PdfPoint(w.BoundingBox.Right, h - w.BoundingBox.Top),
                new PdfPoint(w.BoundingBox.Left, h - w.BoundingBox.Top),
            })).ToList();
        }

        /// <summary>The images the page shows; with decode, their pixels are read so they can be saved.</summary>
        public List<PdfVisualImage> ExtractImages(bool decode)
        {
            return readPage().GetImages().Select(i => new PdfVisualImage(i, decode)).ToList();
        }
    }

    public class PdfTextWord
    {
        internal PdfTextWord(string text, PdfPoint[] corners)
        {
            Text = text;
            WordCorners = corners;
        }

        public string Text { get; }

        public PdfPoint[] WordCorners { get; }
    }

    public class PdfVisualImage
    {
        readonly IPdfImage image;
        readonly byte[] png;

        internal PdfVisualImage(IPdfImage image, bool decode)
        {
            this.image = image;
            var filters = image.ImageDictionary.Data.TryGetValue("Filter", out var f) ? f.ToString() : string.Empty;
            if (filters.Contains("DCTDecode"))
                ImageFormat = PdfVisualImageFormat.Jpeg;
            else if (decode && image.TryGetPng(out png))
                ImageFormat = PdfVisualImageFormat.Raw;
            else
                ImageFormat = PdfVisualImageFormat.Unknown;
        }

        public PdfVisualImageFormat ImageFormat { get; }

        public void Save(Stream stream, PdfVisualImageSaveFormat format)
        {
            if (ImageFormat == PdfVisualImageFormat.Jpeg)
            {
                using var img = Image.Load(image.RawBytes.ToArray());
                img.SaveAsPng(stream);
            }
            else if (png != null)
            {
                stream.Write(png, 0, png.Length);
            }
        }
    }
}
