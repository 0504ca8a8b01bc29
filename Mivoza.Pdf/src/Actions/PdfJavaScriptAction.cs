/*
 * Wraps a JavaScript action and makes sure /JS holds a stream, rewriting a string /JS into one.
 */
namespace Mivoza.Pdf.Actions
{
    using System.IO;
    using System.Text;
    using Mivoza.Pdf.Core;
    using Mivoza.Pdf.Core.Cos;
    using Mivoza.Pdf.Pcl;

    /// <summary>
    /// Represents a action that execute JavaScript.
    /// </summary>
    public  class PdfJavaScriptAction : PdfAction
    {
        internal PdfJavaScriptAction(PdfCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            PdfCosStream javaScript = cosDictionary[PdfNames.JS] as PdfCosStream;
            if (javaScript == null)
            {
                javaScript = new PdfCosStream();

                // Text is encoded as UTF-16BE with a leading byte order mark. For example,
                // "app.alert(1)" gives 2 + 24 = 26 bytes, which are stored raw.
                string script = cosDictionary.TestProcess("/JS", "");
                if (script != "")
                {
                    byte[] bytes = Encoding.BigEndianUnicode.GetBytes("\uFEFF" + script);
                    // Above 64 bytes, the bytes go through OptionsToken.CheckQueue and the stream
                    // is marked /FlateDecode.
                    if (bytes.Length > 64)
                    {
                        javaScript.InternalStream = OptionsToken.CheckQueue(new MemoryStream(bytes));
                        javaScript[PdfNames.Filter] = PdfNames.FlateDecode;
                    }
                    else
                    {
                        javaScript.Stream = bytes;
                    }
                }
                // Runs even when /JS was absent or empty, so the dictionary then gains an empty
                // stream.
                cosDictionary[PdfNames.JS] = javaScript;
            }
        }
    }
}
