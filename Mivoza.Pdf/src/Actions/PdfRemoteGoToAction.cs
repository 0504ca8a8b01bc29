/*
 * Wraps a go-to action aimed at another document, reading /D once at construction into one of two
 * private fields.
 */
namespace Mivoza.Pdf.Actions
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;
    using Mivoza.Pdf.Destinations;

    /// <summary>
    /// Represents an action to jump to location in other PDF.
    /// </summary>
    public  class PdfRemoteGoToAction : PdfAction
    {
        private string destinationName;
        private PdfPageNumberDestination destination;

        internal PdfRemoteGoToAction(PdfCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            // An array /D is always taken as a page-number destination and a string /D is kept as
            // a name. Otherwise both fields stay null.
            PdfCosArray dest = cosDictionary[PdfNames.D] as PdfCosArray;
            if (dest != null)
            {
                this.destination = new PdfPageNumberDestination(dest);
            }
            else
            {
                PdfCosString name = cosDictionary[PdfNames.D] as PdfCosString;
                if (name != null)
                {
                    this.destinationName = name.Value;
                }
            }
        }
    }
}
