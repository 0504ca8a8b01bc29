/*
 * Holds one variable amount attached to a per-diem expense, pointing to the per-diem amount it
 * uses and carrying a calculated amount and a deduction count. Its sync condition joins per diems,
 * steps and expenses. It keeps only rows under a non-deleted per diem of the {AccountID} and
 * {UserID} placeholders. PerDiemAmount, PerDiemVariable and Activated are plain properties, not
 * sync fields.
 */
using System.Linq;
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity, SyncInitialCondition("exists (select * from [ExpensePerDiems] inner join [ExpensePerDiemSteps] on [ExpensePerDiems].ID = [ExpensePerDiemSteps].ExpensePerDiemID inner join [ExpensePerDiemExpenses] on [ExpensePerDiemSteps].ID = [ExpensePerDiemExpenses].ExpensePerDiemStepID where [ExpensePerDiems].AccountID = {AccountID} and [ExpensePerDiems].AffectedUserID = {UserID} and [ExpensePerDiems].Deleted is null and [ExpensePerDiemExpenses].ID = [ExpensePerDiemVariableAmounts].ExpensePerDiemExpenseID)")]
    public partial class ExpensePerDiemVariableAmountModel : obsarioModel
    {
        /// <summary>
        /// This is null when no calculated amount is stored.
        /// </summary>
        [SyncEntityField]
        public decimal? AmountCalculated { get; set; }

        [SyncEntityField]
        public int? DeductionCount { get; set; }

        [SyncEntityField, SyncEntityReference(typeof(ExpensePerDiemExpenseModel))]
        public int ExpensePerDiemExpenseID { get; set; }

        [SyncEntityField, SyncEntityIdentifier]
        public int ID { get; set; }

        [SyncEntityField, SyncEntityReference(typeof(PerDiemAmountModel))]
        public int PerDiemAmountID { get; set; }

        [SyncEntityField]
        public string UniqueID { get; set; }

        public PerDiemAmountModel PerDiemAmount { get; set; }

        public PerDiemVariableModel PerDiemVariable { get; set; }

        public bool? Activated { get; set; }
    }
}
