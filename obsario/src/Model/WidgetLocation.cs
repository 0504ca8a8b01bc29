using System.Text.Json;

#pragma warning disable CA1707 // Identifiers should not contain underscores
namespace obsario.Model
{
    /// <summary>
    /// Where a widget is displayed; values equal member names, so renaming a constant breaks
    /// previously stored locations.
    /// </summary>
    [StringEnum]
    public static class WidgetLocation
    {
        #region Properties

        /// <summary>
        /// Dashboard location
        /// </summary>
        public const string Dashboard = nameof(Dashboard);

        /// <summary>
       /// Data analay tiles widget
       /// </summary>
        public const string DataAnalysis = nameof(DataAnalysis);

        #endregion
    }
}
