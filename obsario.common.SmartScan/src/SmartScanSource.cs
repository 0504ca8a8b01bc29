using System;
using System.IO;

namespace obsario.common.SmartScan
{
    /// <summary>
    /// The callers name the PDF kind three ways (PDF, Pdf, PdfStream): they are one value.
    /// </summary>
    public enum SmartScanSourceType
    {
        Jpg = 0,
        PdfStream = 1,
        Pdf = PdfStream,
        PDF = PdfStream,
        Base64 = 2
    }

    /// <summary>
    /// What is scanned: a picture or PDF stream, or a base64 picture (a PDF page made into an image).
    /// </summary>
    public class SmartScanSource
    {
        private Stream stream;

        public SmartScanSource() { }

        public SmartScanSource(int width, int height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// A base64 source has no stream of its own: the picture is read from Base64.
        /// </summary>
        public Stream Stream
        {
            get
            {
                if (stream == null && !string.IsNullOrEmpty(Base64))
                    stream = new MemoryStream(Convert.FromBase64String(Base64));
                return stream;
            }
            set { stream = value; }
        }

        public string Base64 { get; set; }
        public SmartScanSourceType Type { get; set; }
        public string DocumentID { get; set; }
        public int ReportTypeID { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
