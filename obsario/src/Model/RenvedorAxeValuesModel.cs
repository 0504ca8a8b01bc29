/*
 * Deserialization shapes for a JSON payload of exercises, where each exercise has a code, a list
 * of mission codes and a list of code-label pairs.
 */
namespace obsario.Model
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class RenvedorAxeValuesModel
    {
        /// <summary>
        /// NullValueHandling.Ignore makes Json.NET leave these properties out when they are null on
        /// serialization, and skip JSON nulls on deserialization, so an absent or null key leaves
        /// the property null.
        /// </summary>
        [JsonProperty("exercises", NullValueHandling = NullValueHandling.Ignore)]
        public List<RenvedorExerciceModel> Exercises { get; set; }
    }

    public class RenvedorExerciceModel
    {
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("missions", NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Missions { get; set; }

        [JsonProperty("specificLabels", NullValueHandling = NullValueHandling.Ignore)]
        public List<RenvedorAxeLabelModel> SpecificLabels { get; set; }
    }

    public class RenvedorAxeLabelModel
    {
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("label", NullValueHandling = NullValueHandling.Ignore)]
        public string Label { get; set; }
    }
}
