/*
 * Holds a tracking outcome: an availability flag and two step lists, one summary and one detailed,
 * where each step has a date, a label and a boolean status. None() returns the unavailable result.
 */
using System.Collections.Generic;

namespace obsario.Model
{
    public class TrackingResult
    {
        /// <summary>
        /// Leaves both step lists null, since only the parameterless constructor creates them;
        /// results from None() therefore have no lists.
        /// </summary>
        public TrackingResult(bool isAvailable)
        {
            IsAvailable = isAvailable;
        }

        public List<TrackingStep> TrackingSteps { get; set; }

        public List<TrackingStep> DetailedTrackingSteps { get; set; }

        public bool IsAvailable { get; set; }
        
        public TrackingResult()
        {
            TrackingSteps = new List<TrackingStep>();
            DetailedTrackingSteps = new List<TrackingStep>();
        }

        public static TrackingResult None()
        {
            return new TrackingResult(false);
        }
    }

    public class TrackingStep
    {
        public System.DateTime? Date { get; set; }
        public string Label { get; set; }
        public bool Status { get; set; }
    }
}
