/*
 * Stores the dictionary container passed to its constructor in a private field, which nothing else
 * in this class reads.
 */
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Core.Helpers;
using Mivoza.Pdf.Exchange.Serialization;
using Mivoza.Pdf.Fonts;

namespace Mivoza.Pdf.Pcl
{
    internal class FormConverter
    {
        private PdfCosDictionaryContainer dictionaryContainer;

        internal FormConverter(PdfCosDictionaryContainer dictionaryContainer)
        {
            this.dictionaryContainer = dictionaryContainer;
        }
    }
}
