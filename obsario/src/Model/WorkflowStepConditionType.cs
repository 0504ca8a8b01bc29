using System.Text.Json;

namespace obsario.Model
{
    /// <summary>
    /// Conditions that can gate a workflow step, from the report amount to analytic axis limits or
    /// values and the rebillable or reimbursable flags. Values equal member names.
    /// </summary>
    [StringEnum]
    public static class WorkflowStepConditionType
    {
        #region Properties

        /// <summary>
        /// Le type de condition d'etape : montant de la demande de remboursement
        /// </summary>
        public const string ReportAmount = nameof(ReportAmount);

        /// <summary>
        /// Le type de condition d'etape : limite dans les axes analytiques
        /// </summary>
        public const string Limit = nameof(Limit);

        /// <summary>
        /// Le type de condition d'etape : valeurs selectionnées dans les axes analytiques
        /// </summary>
        public const string AxeValues = nameof(AxeValues);

        /// <summary>
        /// Le type de condition d'etape : refacturable
        /// </summary>
        public const string Rebillable = nameof(Rebillable);

        /// <summary>
        /// Le type de condition d'etape : remboursable
        /// </summary>
        public const string Reimbursable = nameof(Reimbursable);

        #endregion
    }
}
