/*
 * Request to export a vehicle's report to PDF for the dates from From to To, with the vehicle
 * given by its unique ID string.
 */
using System;

namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class ExportVehicleReportToPdfRequest
    {
        public OBSARIOAuthentification Auth { get; set; }

        public string VehicleUniqueID { get; set; }

        public DateTime From { get; set; }

        public DateTime To { get; set; }
    }
}
