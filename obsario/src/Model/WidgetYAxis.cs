using System.Text.Json;

#pragma warning disable CA1707 // Identifiers should not contain underscores
namespace obsario.Model
{
    /// <summary>
    /// Measured value on a widget's vertical axis: amounts with or without tax, an average, or
    /// counts. Values equal member names, so renaming one changes stored widget settings.
    /// </summary>
    [StringEnum]
    public static class WidgetYAxis
    {
        #region Properties

        /// <summary>
        /// Montant des dépenses TTC
        /// </summary>
        public const string AmountTTC = nameof(AmountTTC);

        /// <summary>
        /// Montant moyen TTC
        /// </summary>
        public const string AvgAmountTTC = nameof(AvgAmountTTC);

        /// <summary>
        /// Montant HT des dépenses
        /// </summary>
        public const string AmountHT = nameof(AmountHT);

        /// <summary>
        /// Nombre de rapports
        /// </summary>
        public const string NbExpenseReports = nameof(NbExpenseReports);

        /// <summary>
        /// Nombre de dépenses
        /// </summary>
        public const string NbExpenses = nameof(NbExpenses);

        #endregion
    }
}
