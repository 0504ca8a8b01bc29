/*
 * A single build bundle element. The "assembleDate" key binds to the string property, while the
 * DateTime AssembleDate has no JSON attribute.
 */
using Newtonsoft.Json;
using System;

namespace obsario.Model.Models.IssueTracker
{
    [obsario.Attributes.SkipTypeScriptGeneration]
    public class BuildBundleElement
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("$type")]
        public string Type { get; set; } = "BuildBundleElement";

        [JsonProperty("assembleDate")]
        public string AssembleDateAsString { get; set; }

        public DateTime AssembleDate { get; set; }
    }
}
