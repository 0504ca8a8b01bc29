/*
 * Deserialization targets for a paged JSON list response: Data holds the items, each a Datum, and
 * Meta holds the paging values (limit, offset, total, order and sort key). JsonProperty attributes
 * map the lower-camel JSON keys onto these PascalCase properties. connectivityResult is the only
 * property here without a JsonProperty attribute.
 */
namespace obsario.Model
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class FairJungleResponseModel
    {
        [JsonProperty("data")]
        public List<Datum> Data { get; set; }

        [JsonProperty("meta")]
        public Meta Meta { get; set; }

        public ApiCheckConnectivityResult connectivityResult { get; set; }
    }

    [SkipTypeScriptGeneration]
    public class Datum
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// CreatedAt and Disabled are non-nullable, so when the key is missing from the JSON they
        /// keep DateTime.MinValue and false rather than becoming null.
        /// </summary>
        [JsonProperty("createdAt")]
        public DateTime CreatedAt { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("disabled")]
        public bool Disabled { get; set; }

        [JsonProperty("events")]
        public List<string> Events { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
    }

    [SkipTypeScriptGeneration]
    public class Meta
    {
        [JsonProperty("pageKind")]
        public string PageKind { get; set; }

        /// <summary>
        /// Limit, Offset and Total are plain ints, so a response that omits any of them reads as 0.
        /// </summary>
        [JsonProperty("limit")]
        public int Limit { get; set; }

        [JsonProperty("offset")]
        public int Offset { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("order")]
        public string Order { get; set; }

        [JsonProperty("sortBy")]
        public string SortBy { get; set; }
    }
}
