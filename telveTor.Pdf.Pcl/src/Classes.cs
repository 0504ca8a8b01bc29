using Mivoza.Pdf;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Graphics.Text;
using Mivoza.Pdf.Resources;

namespace telveTor.Pdf.Pcl
{
    /// <summary>
    /// Image type
    /// </summary>
    public enum PdfImageType
    {
        /// <summary>
        /// Values are stored as plain integers, so keep existing numbers when adding members.
        /// </summary>
        Jpeg = 0,
        Png = 1,
        Tiff = 2,
        Raw = 3,
        /// <summary>
        /// The format is read from the image data.
        /// </summary>
        Auto = 4,
        PNG = Png,
        PngImage = Png,
        PdfTransparentImage = Auto
    }

    /// <summary>
    /// Image Orientation
    /// </summary>
    public enum PdfImageOrientation
    {
        /// <summary>
        /// Auto is zero, so it is the default for an unset field.
        /// </summary>
        Auto = 0,
        Portait = 1,
        Landscape = 2
    }


    /// <summary>
    /// PdfDocument Orientation
    /// </summary>
    public enum PdfOrientation
    {
        Portrait = 0,
        Landscape = 1
    }
}
