namespace Mivoza.Pdf.Annotations
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// Represents a light defining the sources of illumination and the scene AndNode lighting environment. 
    /// </summary>
    public class Pdf3DLightingScheme
    {
        private PdfCosDictionary cosDictionary;

        /// <summary>
        /// Keeps the dictionary only; none of its entries are read.
        /// </summary>
        internal Pdf3DLightingScheme(PdfCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;
        }
    }
}
