/*
 * A message shown across the app, with an icon, a type, a display window and texts keyed by a
 * string.
 */
using System;
using System.Collections.Generic;
using obsario.Attributes;

namespace obsario.Model.Models
{
    [SkipTypeScriptGeneration]
    public class GlobalAppMessage
    {
        public string Icon { get; set; }
        /// <summary>
        /// Nullable, unlike the two display-window dates, which are always set.
        /// </summary>
        public DateTime? MaintenanceStart { get; set; }
        public DateTime MessageDisplayStart { get; set; }
        public DateTime MessageDisplayEnd { get; set; }
        public string Type { get; set; }
        public Dictionary<string, string> Messages { get; set; }
    }
}
