/*
 * A SyncRequest sends a batch of SyncPackage items, each pairing a UniqueID with a JSON payload
 * kept as a raw string, together with Auth.
 */
using obsario.Model;
using System.Collections.Generic;

namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class SyncPackage
    {
        public string UniqueID { get; set; }
        public string Json { get; set; }
    }

    [SkipTypeScriptGeneration]
    public class SyncRequest
    {
        public OBSARIOAuthentification Auth { get; set; }
        public IEnumerable<SyncPackage> Packages { get; set; }
    }
}
