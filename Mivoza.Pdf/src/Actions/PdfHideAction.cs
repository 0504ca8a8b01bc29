namespace Mivoza.Pdf.Actions
{
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// Represents an action that hides or shows annotations on the screen.
    /// </summary>
    public  class PdfHideAction : PdfAction
    {
        /// <summary>
        /// Holds only the action dictionary; no extra entries are parsed.
        /// </summary>
        internal PdfHideAction(PdfCosDictionary cosDictionary)
            : base(cosDictionary)
        {
        }
    }
}
