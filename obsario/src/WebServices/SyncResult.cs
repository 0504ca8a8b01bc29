using System.Collections.Generic;

namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class SyncResult : WebServiceResult
    {
        /// <summary>
        /// Packages non mergés contenus dans le service qui doivent être envoyés à l'appareil ou devant être ré-essayé plus tard.
        /// </summary>
        public IEnumerable<SyncPackage> Packages { get; set; }

        /// <summary>
        /// UniqueID des packages ayant été envoyés.
        /// </summary>
        public IEnumerable<string> PackagesProcessed { get; set; } = new List<string>();

        /// <summary>
        /// Packages qui ont été merges avec les erreurs de fonctionnement éventuels.
        /// </summary>
        public IEnumerable<string> SyncErrors { get; set; }

        public IEnumerable<SyncCommonEntity> SyncCommonEntities { get; set; }
    }

    [SkipTypeScriptGeneration]
    public class SyncCommonEntity
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Lists the UniqueIDs of packages the client has applied.
    /// </summary>
    [SkipTypeScriptGeneration]
    public class PackagesProcessedRequest
    {
        public OBSARIOAuthentification Auth { get; set; }
        public IEnumerable<string> Packages { get; set; }
    }
}
