using System.Text.Json;

namespace obsario.Model
{
    /// <summary>
    /// Nature of a workflow step: approval, audit check or payment. Values equal member names.
    /// </summary>
    [StringEnum]
    public static class WorkflowStepKind
    {
        #region Properties

        /// <summary>
        /// Le type d'etape : Validation
        /// </summary>
        public const string Approval = nameof(Approval);

        /// <summary>
        /// Le type d'etape : Audit
        /// </summary>
        public const string Check = nameof(Check);

        /// <summary>
        /// Le type d'etape : Remboursement
        /// </summary>
        public const string Payment = nameof(Payment);

        #endregion
    }
}
