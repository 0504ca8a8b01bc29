/*
 * Request carrying a pairing token with the device's details and culture. It has no Auth block.
 */
namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class PairingRequest
    {
        public string PairingToken { get; set; }
        public DeviceInfo DeviceInfo { get; set; }
        public string Culture { get; set; }
    }
}
