/*
 * Pairs read shapes with request shapes for the legal entities linked to a balance account. The
 * read types carry display data such as names, countries, tax type and tax id length limits. The
 * request types send back the tax ids the user entered, each keyed by external legal entity id.
 * The aggregate request also holds a business line request, which has no matching read type here.
 */
using obsario.Attributes;
using System.Collections.Generic;

namespace obsario.Model
{
    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountEntityAssociationIndividual
    {
        public string Country { get; set; }
        public string ExternalLegalEntityId { get; set; }
        public string Name { get; set; }
        public string TaxeType { get; set; }
        /// <summary>
        /// Bounds on the tax id length for this individual; these types hold the bounds but do not
        /// check any value against them.
        /// </summary>
        public int TaxeIdMinLength { get; set; }
        public int TaxeIdMaxLength { get; set; }
    }

    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountEntityAssociationIndividualRequest
    {
        public string ExternalLegalEntityId { get; set; }
        /// <summary>
        /// The request carries the tax id value itself, while the read model above exposes only the
        /// tax type and the length limits.
        /// </summary>
        public string TaxeId { get; set; }
        public string TaxeType { get; set; }
        public string Country { get; set; }
    }

    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountEntityAssociations
    {
        /// <summary>
        /// One entry for each associated individual, alongside a single organization and a single
        /// terms-of-service record.
        /// </summary>
        public IList<BalanceAccountEntityAssociationIndividual> BalanceAccountEntityAssociationIndividuals { get; set; }
        public BalanceAccountOrganization BalanceAccountOrganization { get; set; }
        public BalanceAccountToSAdyenAccount BalanceAccountToSAdyenAccount { get; set; }
    }

    [SkipTypeScriptResourceGeneration]
    public sealed class BalanceAccountEntityAssociationsRequest
    {
        public IList<BalanceAccountEntityAssociationIndividualRequest> BalanceAccountEntityAssociationIndividualsRequest { get; set; }
        public BalanceAccountOrganizationRequest BalanceAccountOrganizationRequest { get; set; }
        public BalanceAccountToSAdyenAccountRequest BalanceAccountToSAdyenAccountRequest { get; set; }
        public BalanceAccountBusinessLineRequest BalanceAccountBusinessLineRequest { get; set; }
    }
}
