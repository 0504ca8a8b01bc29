/*
 * Pairs a bank import's content stream with its content type string.
 */
using System.IO;
using obsario.Attributes;

namespace obsario.Model.Provider
{
    [SkipTypeScriptGeneration]
    public class BankImportResult
    {
        public Stream Stream { get; set; }
        public string ContentType { get; set; }
    }
}
