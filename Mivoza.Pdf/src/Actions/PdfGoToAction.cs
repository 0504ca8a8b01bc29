/*
 * Wraps a same-document go-to action and resolves its /D entry once, at construction, into the
 * Destination property.
 */
namespace Mivoza.Pdf.Actions
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;
    using Mivoza.Pdf.Destinations;

    /// <summary>
    /// Represents an action jump to a location in same document.
    /// </summary>
    public  class PdfGoToAction : PdfAction
    {
        private PdfDestination destination;
        internal PdfGoToAction(PdfCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            // An array whose first element is a number is read as a page-number destination. Any
            // other first element, such as a page reference, gives a direct destination.
            PdfCosArray dest = cosDictionary[PdfNames.D] as PdfCosArray;
            if (dest != null)
            {
                if (dest[0] is PdfCosNumber)
                {
                    this.destination = new PdfPageNumberDestination(dest);
                }
                else
                {
                    this.destination = new PdfPageDirectDestination(dest);
                }
            }
            else
            {
                // A string /D names a destination, which is recorded through CheckQueue. Any other
                // /D leaves Destination null.
                PdfCosString name = cosDictionary[PdfNames.D] as PdfCosString;
                if (name != null)
                {
                    this.destination = new PdfNamedDestination();
                    ((PdfNamedDestination)this.destination).CheckQueue = name;
                }
            }
        }

        /// <summary>
        /// Gets the PdfDestination actions.
        /// </summary>
        public PdfDestination Destination
        {
            get
            {
                return this.destination;
            }
        }
    }
}
