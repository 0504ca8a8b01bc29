namespace Mivoza.Pdf.Annotations
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// 3D Entity. For internal use only.
    /// </summary>
    public abstract class Pdf3DEntity
    {
        /// <summary>
        /// Shared base that only keeps the wrapped dictionary; derived classes read nothing more
        /// from it.
        /// </summary>
        private PdfCosDictionary cosDictionary;
        internal Pdf3DEntity(PdfCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;
        }
    }
}
