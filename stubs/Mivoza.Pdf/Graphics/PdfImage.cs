// Stand-in for the Mivoza.Pdf SDK's images (PdfImage and its JPEG, PNG, TIFF and raw forms): the
// picture is read by PdfSharpCore (through ImageSharp) and embedded when it is drawn.
using System.IO;
using PdfSharpCore.Drawing;

namespace Mivoza.Pdf.Graphics
{
    public class PdfImage
    {
        static PdfImage()
        {
            if (MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource.ImageSourceImpl == null)
                MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource.ImageSourceImpl = new PdfSharpCore.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32>();
        }

        readonly byte[] data;

        protected PdfImage(Stream stream)
        {
            // The bytes are kept, so the caller may close its stream once the image is made.
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            data = copy.ToArray();
            Image = XImage.FromStream(() => new MemoryStream(data));
        }

        internal XImage Image { get; }

        /// <summary>Width in pixels.</summary>
        public int Width => Image.PixelWidth;

        /// <summary>Height in pixels.</summary>
        public int Height => Image.PixelHeight;

        /// <summary>Reads an image of any format the reader knows (JPEG, PNG, GIF, BMP, TIFF).</summary>
        public static PdfImage Load(Stream stream) => new PdfImage(stream);
    }

    public class PdfJpegImage : PdfImage
    {
        public PdfJpegImage(Stream stream) : base(stream) { }
    }

    public class PdfPngImage : PdfImage
    {
        public PdfPngImage(Stream stream) : base(stream) { }
    }

    public class PdfTiffImage : PdfImage
    {
        public PdfTiffImage(Stream stream) : base(stream) { }
    }

    public class PdfRawImage : PdfImage
    {
        public PdfRawImage(Stream stream) : base(stream) { }
    }
}
