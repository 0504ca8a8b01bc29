namespace Mivoza.Pdf.Pcl
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;

    // An action that plays a rendition in a screen annotation.
    internal class MenuStream : Mivoza.Pdf.Actions.PdfAction
    {
        /// <summary>
        /// Stays null when /R is absent or not a dictionary container.
        /// </summary>
        protected FormConverter rendition;

        internal MenuStream(PdfCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            PdfCosDictionaryContainer r = cosDictionary[PdfNames.R] as PdfCosDictionaryContainer;
            if (r != null)
            {
                this.rendition = new FormConverter(r);
            }
        }

        // The screen annotation associated with this action.
        internal Mivoza.Pdf.Annotations.PdfScreenAnnotation ScreenAnnotation
        {
            set
            {
                // Stores the annotation's dictionary under /AN; a null value throws.
                this.CosAction[PdfNames.AN] = value.GenerateComponent;
            }
        }
    }
}
