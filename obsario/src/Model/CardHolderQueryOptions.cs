/*
 * Carries a single free-text search string for a card holder query.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptGeneration]
    public class CardHolderQueryOptions
    {
        public string Search { get; set; }
    }
}
