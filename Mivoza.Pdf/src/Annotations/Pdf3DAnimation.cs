namespace Mivoza.Pdf.Annotations
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// Data describing supported animations within the document. 
    /// </summary>
    public class Pdf3DAnimation
    {
        private PdfCosDictionary cosDictionary;

        /// <summary>
        /// Keeps the dictionary only; none of its entries are read.
        /// </summary>
        internal Pdf3DAnimation(PdfCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;
        }
    }
}
