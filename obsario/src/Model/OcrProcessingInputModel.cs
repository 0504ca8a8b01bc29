/*
 * Pairs a document identifier with a report type ID as input for OCR processing.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public class OcrProcessingInputModel
    {
        public string DocumentID  { get; set; }
        public int ReportTypeID  { get; set; }
    }
}
