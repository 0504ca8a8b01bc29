/*
 * Pairs an export stream with its file name; this class does not implement IDisposable, so whoever
 * holds it must dispose Stream.
 */
using System.IO;
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class ExportStream
    {
        public Stream Stream { get; set; }
        public string Filename { get; set; }
    }
}
