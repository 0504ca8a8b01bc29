using System.Text.Json;

namespace obsario.Model
{
    /// <summary>
    /// Default approver kinds assigned to a user. Unlike most sibling classes, the values are upper
    /// snake case literals and do not follow the member names, so comparisons must use these
    /// constants rather than nameof.
    /// </summary>
    [StringEnum]
    public static class WorkflowDefaultApproverValues
    {
        #region Properties

        /// <summary>
        /// Le type de la valeur par defaut de l'approbateur assigné à l'utilisateur : Manager N1
        /// </summary>
        public const string ManagerN1 = "MANAGER_N1";

        /// <summary>
        /// Le type de la valeur par defaut de l'approbateur assigné à l'utilisateur : Manager N2
        /// </summary>
        public const string ManagerN2 = "MANAGER_N2";

        /// <summary>
        /// Le type de la valeur par defaut de l'approbateur assigné à l'utilisateur : Workflow avancé
        /// </summary>
        public const string AdvancedWorkflow = "ADVANCED_WORKFLOW";

        /// <summary>
        /// Le type de la valeur par defaut de l'approbateur assigné à l'utilisateur : Aucun approbateur dédié
        /// </summary>
        public const string NoDedicatedApprover = "NO_DEDICATED_APPROVER";

        /// <summary>
        /// Le type de la valeur par defaut de l'approbateur assigné à l'utilisateur : Service comptabilité
        /// </summary>
        public const string AccountingDepartment = "ACCOUNTING_DEPARTMENT";

        #endregion
    }
}
