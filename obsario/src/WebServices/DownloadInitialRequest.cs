/*
 * Request for an initial download, carrying authentication and a DbKey string.
 */
using obsario.Attributes;

namespace obsario.WebServices
{
    [SkipTypeScriptGeneration]
    public class DownloadInitialRequest
    {
        public OBSARIOAuthentification Auth { get; set; }
        public string DbKey { get; set; }
    }
}
