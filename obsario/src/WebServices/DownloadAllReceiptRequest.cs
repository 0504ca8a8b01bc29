/*
 * Request that names several documents by ID for download, together with the caller's
 * authentication block.
 */
using System.Collections.Generic;

namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class DownloadAllReceiptRequest
    {
        public OBSARIOAuthentification Auth { get; set; }

        public List<string> DocumentIDs { get; set; }
    }
}
