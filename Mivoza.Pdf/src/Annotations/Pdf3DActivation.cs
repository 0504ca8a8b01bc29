namespace Mivoza.Pdf.Annotations
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;
    /// <summary>
    /// Represents dictionary of rendered 3D content. 
    /// </summary>
    public class Pdf3DActivation : Pdf3DEntity
    {
        /// <summary>
        /// No entries of the activation dictionary are parsed.
        /// </summary>
        internal Pdf3DActivation(PdfCosDictionary cosDictionary): base(cosDictionary)
        {
        }
    }
}
