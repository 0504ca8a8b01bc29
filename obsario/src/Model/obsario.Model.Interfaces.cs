/*
 * Declares a contract for entities carrying an integer ID and a Payload string; both name
 * collections are get-only and marked ignored for System.Text.Json and Newtonsoft.Json alike.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace obsario.Model
{
    public interface IEntityWithCriticalInfos
    {
        public int ID { get; set; }

        public string Payload { get; set; }

        /// <summary>
        /// Fields to add to serialized Payload
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore, Newtonsoft.Json.JsonIgnore]
        public ICollection<string> AddToPayload { get; }
        [System.Text.Json.Serialization.JsonIgnore, Newtonsoft.Json.JsonIgnore]
        public ICollection<string> ExcludeFromJsonResult { get; }
    }
}
