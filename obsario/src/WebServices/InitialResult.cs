/*
 * Web service result that carries a single DbKey string.
 */
using System.IO.Compression;

namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class InitialResult : WebServiceResult
    {
        public string DbKey { get; set; }
    }
}
