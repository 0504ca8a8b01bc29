using System.Text.Json;

#pragma warning disable CA1707 // Identifiers should not contain underscores
namespace obsario.Model
{
    /// <summary>
    /// Keys of the default dashboard widgets; values equal member names, so a rename changes what
    /// is stored or sent.
    /// </summary>
    [StringEnum]
    public static class WidgetDashboardDefault
    {
        #region Properties

        /// <summary>
        /// Rapports de frais
        /// </summary>
        public const string Reports = nameof(Reports);

        /// <summary>
        /// Répartition par catégories de dépenses
        /// </summary>
        public const string BreakdownByExpenseCategories = nameof(BreakdownByExpenseCategories);

        /// <summary>
        /// Dépenses par période
        /// </summary>
        public const string ExpensesByPeriod = nameof(ExpensesByPeriod);

        #endregion
    }
}
