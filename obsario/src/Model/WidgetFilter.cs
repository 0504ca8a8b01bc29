using System.Text.Json;

namespace obsario.Model
{
    /// <summary>
    /// Comparison filter for a widget; the string is the member name, so persisted values must
    /// match exactly.
    /// </summary>
    [StringEnum]
    public static class WidgetFilter
    {
        #region Properties

        /// <summary>
        /// Aucun filtre
        /// </summary>
        public const string None = nameof(None);

        /// <summary>
        /// Selon la période précédente
        /// </summary>
        public const string ByPreviousPeriod = nameof(ByPreviousPeriod);

        /// <summary>
        /// Selon l'année précédente
        /// </summary>
        public const string ByPreviousYear = nameof(ByPreviousYear);

        #endregion
    }
}
