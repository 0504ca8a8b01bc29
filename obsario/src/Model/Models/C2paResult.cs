/*
 * Records whether content is flagged as AI-generated and by which generator, using camelCase JSON
 * names.
 */
using Newtonsoft.Json;

namespace obsario.Model.Models;

public sealed class C2paResult
{
    [JsonProperty("isAiGenerated")]
    public bool IsAiGenerated { get; private set; }

    [JsonProperty("aiGenerator")]
    public string AiGenerator { get; private set; }

    public void SetState(bool isAiGenerated, string aiGenerator)
    {
        IsAiGenerated = isAiGenerated;
        // A null generator is stored as an empty string.
        AiGenerator = aiGenerator ?? string.Empty;
    }
}
