using Mivoza.Pdf.Graphics;

namespace obsario.common.Helpers
{
    /// <summary>
    /// Fonts of the report PDFs: Helvetica in its four styles, or Courier for monospaced text.
    /// It sits here, in the lowest project that its callers (the managers) reference.
    /// </summary>
    public static class PdfHelper
    {
        public static PdfFont GetFont(double size, bool isBold = false, bool isItalic = false, bool isMonospace = false)
        {
            PdfStandardFontFace face;
            if (isMonospace)
            {
                face = isBold ? (isItalic ? PdfStandardFontFace.CourierBoldItalic : PdfStandardFontFace.CourierBold)
                              : (isItalic ? PdfStandardFontFace.CourierItalic : PdfStandardFontFace.Courier);
            }
            else
            {
                face = isBold ? (isItalic ? PdfStandardFontFace.HelveticaBoldItalic : PdfStandardFontFace.HelveticaBold)
                              : (isItalic ? PdfStandardFontFace.HelveticaItalic : PdfStandardFontFace.Helvetica);
            }
            return new PdfStandardFont(face, size);
        }
    }
}
