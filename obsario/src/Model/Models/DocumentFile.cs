/*
 * Wraps an in-memory file with its type, source and file name, plus an optional second stream for
 * the original file. The constructor stores the references as given. It implements IDisposable so
 * a using block can release the main stream.
 */
using System;
using System.IO;
using obsario.Attributes;

namespace obsario.Model.Models
{
    [SkipTypeScriptGeneration]
    public sealed class DocumentFile : IDisposable
    {
        public DocumentFile(MemoryStream file, string type, string source, string fileName = "", MemoryStream originalFileStream = null)
        {
            File = file;
            Type = type;
            Source = source;
            FileName = fileName;
            OriginalFileStream = originalFileStream;
        }

        public MemoryStream File { get; set; }
        public MemoryStream OriginalFileStream { get; set; }
        public string Type { get; set; }
        public string Source { get; set; }
        public string FileName { get; set; }

        /// <summary>
        /// Disposes File and tolerates a null one. Repeated calls are harmless, since MemoryStream
        /// allows Dispose more than once.
        /// </summary>
        public void Dispose()
        {
            File?.Dispose();
        }
    }
}
