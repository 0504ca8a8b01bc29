namespace Mivoza.Pdf.Annotations
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// Represents application of a planar cross section to the sceneAndNode. 
    /// </summary>
    public class Pdf3DCrossSection
    {
        private PdfCosDictionary cosDictionary;
        internal Pdf3DCrossSection(PdfCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;
        }

        /// <summary>
        /// Exposes the wrapped dictionary so collections can match items against array entries.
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
