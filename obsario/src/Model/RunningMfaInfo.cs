/*
 * Holds an in-progress MFA step for an entity: type, token and expiry.
 */
using System;
using obsario.Attributes;
using Newtonsoft.Json;

namespace obsario.Model
{
    public class RunningMfaInfo
    {
        public int EntityId { get; set; }
        public string MfaType { get; set; }
        public string Token { get; set; }
        /// <summary>
        /// JsonIgnore leaves the expiry out of Newtonsoft JSON in both directions.
        /// </summary>
        [SkipTypeScriptProperty]
        [JsonIgnore]
        public DateTime ExpireOn { get; set; }
    }
}
