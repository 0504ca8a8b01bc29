/*
 * Request that sends a message and a stack trace, along with authentication and device details.
 */
namespace obsario.WebServices
{
    using obsario.Attributes;

    [SkipTypeScriptGeneration]
    public class LoggingRequest
    {
        public OBSARIOAuthentification Auth { get; set; }

        public DeviceInfo DeviceInfo { get; set; }

        public string Message { get; set; }

        public string Stacktrace { get; set; }
    }
}
