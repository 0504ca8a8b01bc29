namespace Mivoza.Pdf.Actions
{
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// Represents an action that has been predefined by viewer application.
    /// </summary>
    public class PdfNamedAction : PdfAction
    {
        /// <summary>
        /// Holds only the action dictionary; no extra entries are parsed.
        /// </summary>
        internal PdfNamedAction(PdfCosDictionary cosDictionary)
            : base(cosDictionary)
        {
        }
    }
}
