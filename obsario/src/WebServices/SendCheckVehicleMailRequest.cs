/*
 * Two request shapes that differ only in how the vehicle is identified. The first uses the numeric
 * VehicleID and the second the VehicleUniqueID string. Both carry the report's unique ID and Auth.
 */
namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class SendCheckVehicleMailRequest
    {
        public OBSARIOAuthentification Auth { get; set; }

        public string ExpenseReportUniqueID { get; set; }

        public int VehicleID { get; set; }
    }
    [SkipTypeScriptGeneration]
    public class SendCheckVehicleMailRequest2
    {
        public OBSARIOAuthentification Auth { get; set; }

        public string ExpenseReportUniqueID { get; set; }

        public string VehicleUniqueID { get; set; }
    }
}
