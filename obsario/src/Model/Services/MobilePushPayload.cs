/*
 * Abstract base for mobile push payloads, storing the message type given at construction.
 */
using obsario.Attributes;
using obsario.Model.Enum;

namespace obsario.Model.Services;

[SkipTypeScriptGeneration]
public abstract class MobilePushPayload(PushMessageType type)
{
    public PushMessageType Type { get; set; } = type;
}
