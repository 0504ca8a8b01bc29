using obsario.Attributes;
using obsario.Framework.Model;
using System;

namespace obsario.Model
{
    /// <summary>
    /// DTO pour la transaction associé à un budget (synchronisé en local)
    /// </summary>
    [SyncEntity]
    [SyncInitialCondition("exists (select * from [Budgets] where [Budgets].AffectedUserID = {UserID} AND [Budgets].ID = BudgetID)")]
    public class BudgetTransactionModel : obsarioModel
    {
        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public decimal Amount { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(BudgetModel))]
        public Nullable<int> BudgetID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public Nullable<System.DateTime> Deleted { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityReference(typeof(ExpenseModel))]
        public Nullable<long> ExpenseID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        [SyncEntityIdentifier]
        public int ID { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public decimal ReimbursableBeforeBudget { get; set; }

        /// <summary>
        /// [SyncEntity]
        /// </summary>
        [SyncEntityField]
        public string UniqueID { get; set; }

        /// <summary>
        /// Identifiant de la note de frais associée
        /// </summary>
        public Nullable<int> ExpenseReportID { get; set; }

        /// <summary>
        /// Taux de conversion du montant du budget à la devise de référence de la note de frais associée
        /// </summary>
        public Nullable<decimal> UserDeviseConvRate { get; set; }
    }
}
