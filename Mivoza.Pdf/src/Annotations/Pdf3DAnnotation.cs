/*
 * Wraps a 3D annotation, reading its /3DD and /3DA dictionaries once at construction into a stream
 * wrapper and an activation wrapper.
 */
namespace Mivoza.Pdf.Annotations
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// Represents a 3D annotation.
    /// </summary>
    public class Pdf3DAnnotation : PdfAnnotation
    {
        private Pdf3DStream stream3D;
        private Pdf3DActivation activation;
        internal Pdf3DAnnotation(PdfCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            // GenerateComponent is the dictionary the base constructor stored. An entry that is
            // not a dictionary leaves the field null.
            PdfCosDictionary dictionary3D = this.GenerateComponent[PdfNames._3DD] as PdfCosDictionary;
            if (dictionary3D != null)
            {
                this.stream3D = new Pdf3DStream(dictionary3D);
            }

            PdfCosDictionary dictionary3DA = this.GenerateComponent[PdfNames._3DA] as PdfCosDictionary;
            if (dictionary3DA != null)
            {
                this.activation = new Pdf3DActivation(dictionary3DA);
            }

            // Set after the base constructor has run, which starts every annotation at Unknown.
            this.annotationType = PdfAnnotationType._3D;
        }
    }
}
