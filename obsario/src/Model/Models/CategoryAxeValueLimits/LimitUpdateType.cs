using System.Diagnostics.CodeAnalysis;

namespace obsario.Model.Models.CategoryAxeValueLimits
{
    /// <summary>
    /// Type de changement dans la structure de données des plafonds des valeurs d'axes analytiques de la catégorie de dépenses.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1602:Enumeration items should be documented", Justification = "Reviewed.")]
    public enum LimitUpdateType
    {
        Create,

        Update,

        Delete
    }
}
