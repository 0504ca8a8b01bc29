using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Annotations
{
    /// <summary>
    /// A color space and color that should override the background of the scene.
    /// </summary>
    public class Pdf3DBackground
    {
        /// <summary>
        /// Keeps the dictionary only; none of its entries are read.
        /// </summary>
        private PdfCosDictionary cosDictionary;
        internal Pdf3DBackground(PdfCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;
        }
    }
}
