using obsario.Attributes;
using obsario.Model;
using System.Collections.Generic;

namespace obsario.WebServices
{
    /// <summary>
    /// Results for get common traductions service.
    /// </summary>
    [SkipTypeScriptGeneration]
    public class SyncCommonTraductionsResult : WebServiceResult
    {
        /// <summary>
        /// Collection of common traductions.
        /// </summary>
        public IEnumerable<TraductionModel> CommonTraductions { get; set; }

        /// <summary>
        /// The hash composed from the UniqueID's of the common traductions
        /// </summary>
        public string CommonTraductionsHash { get; set; }
    }
}
