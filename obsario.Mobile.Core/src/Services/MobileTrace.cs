/*
 * Represents one buffered log entry as MobileTraceService records it: UTC time, type, user,
 * message and serialized data.
 */
using obsario.Services;

namespace obsario.Mobile.Core.Services
{
    public class MobileTrace
    {
        public DateTime TimeUtc { get; set; }
        public string? Level { get; set; }
        public string? Username { get; set; }
        public string? Message { get; set; }
        public string? Type { get; set; }
        public string? Data { get; set; }
    }
}
