/*
 * Turns a string into Base64 text of its GZip-compressed UTF-8 bytes and back, passing null
 * through as null both ways; Decompress throws on text that isn't Base64 of GZip data.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace obsario.common
{
    /// <summary>
    /// Packs the sync packages' JSON: UTF-8, GZip, then Base64.
    /// </summary>
    public static class StringCompressorService
    {
        public static string Compress(string text)
        {
            if (text == null)
            {
                return null;
            }

            using var output = new MemoryStream();
            using (var gzip = new GZipStream(output, CompressionLevel.Optimal))
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                gzip.Write(bytes, 0, bytes.Length);
            }

            // ToArray runs only after the GZip stream is disposed, so its last block and footer
            // are written; it still works even though that dispose also closed the MemoryStream.
            return Convert.ToBase64String(output.ToArray());
        }

        public static string Decompress(string compressedText)
        {
            if (compressedText == null)
            {
                return null;
            }

            using var input = new MemoryStream(Convert.FromBase64String(compressedText));
            using var gzip = new GZipStream(input, CompressionMode.Decompress);
            using var reader = new StreamReader(gzip, Encoding.UTF8);
            return reader.ReadToEnd();
        }
    }
}
