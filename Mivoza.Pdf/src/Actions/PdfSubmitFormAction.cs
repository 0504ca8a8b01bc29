/*
 * Wraps a submit-form action, copying each string entry of /Fields, in array order, into the
 * protected fields list.
 */
namespace Mivoza.Pdf.Actions
{
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;
    using System.Collections.Generic;

    /// <summary>
    /// Represents an action that sends data to a URI.
    /// </summary>
    public  class PdfSubmitFormAction : PdfAction
    {
        // List of fields
        protected List<string> fields;

        internal PdfSubmitFormAction(PdfCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            // Always allocated, so a missing /Fields gives an empty list, not null.
            fields = new List<string>();

            PdfCosArray a = cosDictionary.QuoteConfig("/Fields", null);
            if (a != null)
            {
                for (int i = 0; i < a.Length; i++)
                {
                    // Entries that are not strings are skipped without error.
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
