using System.Diagnostics.CodeAnalysis;

namespace obsario.Model.Models.AccountingAllocationRule
{
    /// <summary>
    /// Le type de la variation de repartition dans une réimputaion comptable
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1602:Enumeration items should be documented", Justification = "Reviewed.")]
    public enum VariationType
    {
        /// <summary>
        /// Variation by fixed amount.
        /// </summary>
        AmountVariation,
        PercentageVariation,
        /// <summary>
        /// Excludes the line from the reallocation.
        /// </summary>
        Exclusion,
        Forfeit
    }
}
