using System.Text.Json;

#pragma warning disable CA1707 // Identifiers should not contain underscores
namespace obsario.Model
{
    /// <summary>
    /// Widget kinds, grouped into card holder and admin reporting regions; each value equals its
    /// member name, so renames alter the persisted string.
    /// </summary>
    [StringEnum]
    public static class WidgetType
    {
        #region Properties

        /// <summary>
        /// Le type du widget : Report
        /// </summary>
        public const string Report = nameof(Report);
        /// <summary>
        /// Le type du widget : Custom (Prêt-à-l'emploi)
        /// </summary>
        public const string Custom = nameof(Custom);

        #region card holder

        /// <summary>
        /// Le type du widget : Répartition par catégories de dépenses
        /// </summary>
        public const string DashboardCategories = nameof(DashboardCategories);

        /// <summary>
        /// Le type du widget : Dépenses par période
        /// </summary>
        public const string DashboardByAmounts = nameof(DashboardByAmounts);

        #endregion

        #region admin
        #region Meal type
        /// <summary>
        /// Le type du widget : Prix moyen des repas - en Déplacement
        /// </summary>
        public const string ReportingMealsAverageAmounts = nameof(ReportingMealsAverageAmounts);
        #endregion
        #region Report type
        /// <summary>
        /// Le type du widget : Nombre de dossiers par état
        /// </summary>
        public const string ReportingExpenseReportsByStatus = nameof(ReportingExpenseReportsByStatus);
        #endregion
        #region Expenses type
        /// <summary>
        /// Le type du widget : Montants totaux des dépenses par mois
        /// </summary>
        public const string ReportingAmountsPerMonth = nameof(ReportingAmountsPerMonth);

        /// <summary>
        /// Le type du widget : Montants totaux des dépenses par type de dépense
        /// </summary>
        public const string ReportingAmountsPerCategories = nameof(ReportingAmountsPerCategories);
        #endregion
        #endregion

        #endregion
    }
}
