using System;
using System.Text.Json;

#pragma warning disable CA1707 // Identifiers should not contain underscores
namespace obsario.Model
{
    /// <summary>
    /// Grouping axis for widget charts, either an entity such as user or company or a time bucket
    /// from day up to year. Values equal member names, so renaming one changes stored widget
    /// settings.
    /// </summary>
    [StringEnum]
    public static class WidgetXAxis
    {
        #region Properties

        /// <summary>
        /// Utilisateur (salarié)
        /// </summary>
        public const string User = nameof(User);

        /// <summary>
        /// Type de dépense
        /// </summary>
        public const string ExpenseReportType = nameof(ExpenseReportType);

        /// <summary>
        /// Etat du rapport de dépense
        /// </summary>
        public const string ExpenseReportStatus = nameof(ExpenseReportStatus);

        /// <summary>
        /// Société
        /// </summary>
        public const string Company = nameof(Company);

        /// <summary>
        /// Catégorie de dépense
        /// </summary>
        public const string ExpenseCategoryType = nameof(ExpenseCategoryType);

        /// <summary>
        /// Catégorie de dépense liée à une société
        /// </summary>
        public const string ExpenseCategoryByCompany = nameof(ExpenseCategoryByCompany);

        /// <summary>
        /// Jour
        /// </summary>
        public const string Day = nameof(Day);

        /// <summary>
        /// Semaine
        /// </summary>
        public const string Week = nameof(Week);

        /// <summary>
        /// Mois
        /// </summary>
        public const string Month = nameof(Month);

        /// <summary>
        /// Trimestriel
        /// </summary>
        public const string Quarter = nameof(Quarter);

        /// <summary>
        /// Semestriel
        /// </summary>
        public const string HalfYear = nameof(HalfYear);

        /// <summary>
        /// Annuel
        /// </summary>
        public const string Year = nameof(Year);

        #endregion
    }
}
