/*
 * Request for a support mail with a title, a message, device details packed into one string, and
 * Auth.
 */
namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class SendSupportMailRequest
    {
        public OBSARIOAuthentification Auth { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public string DeviceInfos { get; set; }
    }
}
