/*
 * Read and request shapes for the organization linked to a balance account. The read side holds
 * the name, country and tax id length limits; the request returns the entered tax id keyed by
 * external legal entity id.
 */
using obsario.Attributes;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountOrganization
    {
        public string Name { get; set; }
        public string Country { get; set; }
        public string ExternalLegalEntityId { get; set; }
        public int TaxeIdMinLength { get; set; }
        public int TaxeIdMaxLength { get; set; }
    }

    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountOrganizationRequest
    {
        public string ExternalLegalEntityId { get; set; }
        public string TaxeId { get; set; }
        public string Country { get; set; }
    }
}
