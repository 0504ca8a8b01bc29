namespace Mivoza.Pdf.Actions
{
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// Represents a "go-to 3D view" action, which sets the current view of a 3D annotation tpo one of its predefined views.
    /// </summary>
        public class PdfGoTo3DViewAction : PdfAction
    {
        /// <summary>
        /// Holds only the action dictionary; no extra entries are parsed.
        /// </summary>
        internal PdfGoTo3DViewAction(PdfCosDictionary cosDictionary)
            : base(cosDictionary)
        {
        }
    }
}
