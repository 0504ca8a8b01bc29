/*
 * Web service result with a single flag telling whether a sync is awaited.
 */
namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class IsSyncAwaitedResult : WebServiceResult
    {
        public bool IsSyncAwaited { get; set; }
    }
}
