/*
 * Serialized shape of a build bundle: a list of elements, each with a name, a fixed $type and an
 * assembly timestamp.
 */
using obsario.Attributes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace obsario.Model.Models.IssueTracker
{
    [SkipTypeScriptGeneration]
    public class BuildBundle2
    {
        [JsonProperty("values")]
        public List<BuildBundleElement2> Values { get; set; }
    }

    [SkipTypeScriptGeneration]
    public class BuildBundleElement2
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("$type")]
        public string Type { get; set; } = "BuildBundleElement";

        [JsonProperty("assembleDate")]
        public long AssembleDate { get; set; } = DateTimeOffset.Now.ToUnixTimeSeconds() * 1000;
    }
}
