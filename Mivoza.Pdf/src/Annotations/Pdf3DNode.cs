namespace Mivoza.Pdf.Annotations
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// Contains a view appropriate for a specific renderable subset of a 3D artwork.
    /// </summary>
    public class Pdf3DNode
    {
        private PdfCosDictionary cosDictionary;
        internal Pdf3DNode(PdfCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;
        }

        /// <summary>
        /// Exposes the wrapped dictionary so the node's entry can be located.
        /// </summary>
        internal PdfCosDictionary CosDictionary
        {
            get
            {
                return this.cosDictionary;
            }
        }
    }
}
