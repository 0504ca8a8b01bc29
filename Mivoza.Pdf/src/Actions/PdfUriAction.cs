namespace Mivoza.Pdf.Actions
{
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// Represents a URI action which resolves a PDF URI and opens the resulting URI.
    /// </summary>
    public class PdfUriAction : PdfAction
    {
        /// <summary>
        /// Holds only the action dictionary; no extra entries are parsed.
        /// </summary>
        internal PdfUriAction(PdfCosDictionary cosDictionary)
            : base(cosDictionary)
        {
        }
    }
}
