namespace Mivoza.Pdf.Actions
{
    using Mivoza.Pdf.Core.Cos;

    /// <summary>
    /// Represents a action that launches an application, usually handle other file.
    /// </summary>
    public class PdfLaunchAction : PdfAction
    {
        /// <summary>
        /// Holds only the action dictionary; no extra entries are parsed.
        /// </summary>
        internal PdfLaunchAction(PdfCosDictionary cosDictionary)
            : base(cosDictionary)
        {
        }
    }
}
