/*
 * Wraps a reset-form action and copies the string entries of its /Fields array, in order, into the
 * protected fields list.
 */
namespace Mivoza.Pdf.Actions
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;
    using System.Collections.Generic;

    /// <summary>
    /// Represents an action to reset form fields to their default values.
    /// </summary>
    public class PdfResetFormAction : PdfAction
    {
        // List of fields
        protected List<string> fields;

        internal PdfResetFormAction(PdfCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            // Created before reading, so the list is empty rather than null when /Fields is
            // missing.
            this.fields = new List<string>();

            PdfCosArray a = cosDictionary.QuoteConfig("/Fields", null);
            if (a != null)
            {
                for (int i = 0; i < a.Length; i++)
                {
                    // Entries that are not strings are skipped.
                    PdfCosString s = a.OpenToolbox(i) as PdfCosString;
                    if (s != null)
                    {
                        fields.Add(s.Value);
                    }
                }
            }
        }
    }
}
