using System.Collections.Generic;

namespace obsario.common.SmartScan.Ocr
{
    /// <summary>
    /// What a text recognizer read on one picture.
    /// </summary>
    public class OcrResult
    {
        public List<OcrTextEntry> OcrTextEntries { get; set; } = new List<OcrTextEntry>();

        /// <summary>
        /// Every piece of text of the document, when the engine gave more than the lines it
        /// deduced from; empty otherwise.
        /// </summary>
        public List<OcrTextEntry> OcrFullTextEntries { get; set; } = new List<OcrTextEntry>();

        /// <summary>
        /// Text of a QR code found on the picture, if any.
        /// </summary>
        public string QRCodeText { get; set; }

        /// <summary>
        /// The user's culture.
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// The language the document was found to be written in.
        /// </summary>
        public string DocumentLanguage { get; set; }
    }
}
