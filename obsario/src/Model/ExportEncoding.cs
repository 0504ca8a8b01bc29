/*
 * Text encodings offered for exports, written as display labels with spaces and hyphens. UTF-8
 * appears twice, with and without a byte order mark, and Binary is a separate choice.
 */
namespace obsario.Model
{
    [StringEnum]
    public static class ExportEncoding
    {
        public const string Ansi = "ANSI";
        public const string Ascii = "ASCII";
        public const string Ibm850 = "IBM850";
        public const string Iso88591 = "ISO 8859-1";
        public const string Utf16 = "UTF-16";
        public const string Utf8 = "UTF-8";
        public const string Utf8WithoutBom = "UTF-8 (without BOM)";
        public const string Binary = "Binary";
    }
}
