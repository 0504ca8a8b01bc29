using System.Text.Json;

namespace obsario.Model
{
    /// <summary>
    /// Step actions of a workflow; each value is the member name, so a rename changes the persisted
    /// or exchanged string.
    /// </summary>
    [StringEnum]
    public static class WorkflowActions
    {
        #region Properties

        /// <summary>
        /// Le type d'etape : Ajout
        /// </summary>
        public const string Add = nameof(Add);

        /// <summary>
        /// Le type d'etape : Approbation
        /// </summary>
        public const string Approve = nameof(Approve);

        /// <summary>
        /// Le type d'etape : Validation
        /// </summary>
        public const string Validate = nameof(Validate);

        /// <summary>
        /// Le type d'etape : Comptage
        /// </summary>
        public const string Count = nameof(Count);

        #endregion
    }
}
