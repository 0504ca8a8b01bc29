using System.Text.Json;

namespace obsario.Model
{
    /// <summary>
    /// Who handles a workflow step, plus None for steps with no extra action. Values equal member
    /// names, so renaming a member changes stored workflow definitions.
    /// </summary>
    [StringEnum]
    public static class WorkflowStepType
    {
        #region Workflow step approvers

        /// <summary>
        /// Le type d'etape : Service comptabilité
        /// </summary>
        public const string Comptable = nameof(Comptable);

        /// <summary>
        /// Le type d'etape : Manager N1 de l'utilisateur
        /// </summary>
        public const string ManagerN1 = nameof(ManagerN1);

        /// <summary>
        /// Le type d'etape : Manager N2 de l'utilisateur
        /// </summary>
        public const string ManagerN2 = nameof(ManagerN2);

        /// <summary>
        /// Le type d'etape : Un service comptabilité fonction de l'axe analytique
        /// </summary>
        public const string SpecificComptable = nameof(SpecificComptable);

        /// <summary>
        /// Le type d'etape : Un manager fonction de l'axe analytique
        /// </summary>
        public const string SpecificManager = nameof(SpecificManager);

        /// <summary>
        /// Le type d'etape : Ignorer si même quelqu'un
        /// </summary>
        public const string Skip = nameof(Skip);

        /// <summary>
        /// Le type d'etape : Un workflow personnalisé fonction du fournisseur
        /// </summary>
        public const string SupplierCustomWorkflow = nameof(SupplierCustomWorkflow);

        /// <summary>
        /// Le type d'etape : Un workflow perso override par axe analytique
        /// </summary>
        public const string SpecAxeCustomWorkflow = nameof(SpecAxeCustomWorkflow);

        /// <summary>
        /// Le type d'etape : Un workflow personnalisé fonction de l'axe analytique
        /// </summary>
        public const string AxeCustomWorkflow = nameof(AxeCustomWorkflow);

        /// <summary>
        /// Le type d'etape : Un utilisateur spécifique
        /// </summary>
        public const string SpecificUser = nameof(SpecificUser);

        #endregion

        #region Workflow step extra actions

        /// <summary>
        /// Le type d'etape : Aucune action supplementaire
        /// </summary>
        public const string None = nameof(None);
        #endregion
    }
}
