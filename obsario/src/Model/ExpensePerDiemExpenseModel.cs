/*
 * Links a per-diem step to an optional expense and carries rate, deduction and overnight amounts
 * for it. Its initial condition joins per diems to their steps and keeps rows whose
 * ExpensePerDiemStepID matches a step of a non-deleted per diem belonging to the current account
 * and affected user.
 */
using System.Collections.Generic;
using System.Linq;
using obsario.Attributes;

namespace obsario.Model
{
    [SyncEntity]
    [SyncInitialCondition(
        "exists (select * from [ExpensePerDiems] inner join [ExpensePerDiemSteps] on " +
        "[ExpensePerDiems].ID = [ExpensePerDiemSteps].ExpensePerDiemID " +
        "where [ExpensePerDiems].AccountID = {AccountID} and [ExpensePerDiems].AffectedUserID = {UserID} and " + 
        "[ExpensePerDiems].Deleted is null and [ExpensePerDiemSteps].ID = [ExpensePerDiemExpenses].ExpensePerDiemStepID)")]
    [RegisterDependantEntity(typeof(ExpensePerDiemVariableAmountModel))]
    public class ExpensePerDiemExpenseModel : obsarioModel
    {
        public ExpensePerDiemVariableAmountModel Rate { get; set; }

        List<ExpensePerDiemVariableAmountModel> rates;

        /// <summary>
        /// Falls back to the single Rate. When no list has been set and Rate is present, the first
        /// read builds and caches a one-element list, so later changes to Rate are not seen until
        /// Rates is set to null again. When both are null, the getter returns null.
        /// </summary>
        public List<ExpensePerDiemVariableAmountModel> Rates
        {
            get
            {
                if (rates is null && Rate is not null)
                    rates = new() { Rate };

                return rates;
            }
            set => rates = value;
        }
        
        public List<ExpensePerDiemVariableAmountModel> Deductions { get; set; }
        public List<ExpensePerDiemVariableAmountModel> Overnights { get; set; }

        [SyncEntityField] public decimal? AdditionalReimbursmentAmountCalculated { get; set; }
        [SyncEntityField][SyncEntityReference(typeof(PerDiemVariableModel))] public int? AdditionalReimbursmentVariableID { get; set; }
        [SyncEntityField] public decimal? DeductionRatioLimit { get; set; }
        /// <summary>
        /// ExpenseID is nullable, so a row can exist without a linked expense, while
        /// ExpensePerDiemStepID is always required.
        /// </summary>
        [SyncEntityField][SyncEntityReference(typeof(ExpenseModel))] public long? ExpenseID { get; set; }
        [SyncEntityField][SyncEntityReference(typeof(ExpensePerDiemStepModel))] public int ExpensePerDiemStepID { get; set; }
        [SyncEntityField][SyncEntityIdentifier] public int ID { get; set; }
        [SyncEntityField] public string UniqueID { get; set; }

        public PerDiemVariableModel AdditionalReimbursmentVariable { get; set; }
        public ExpenseModel Expense { get; set; }

        public string StepUniqueID { get; set; }
    }
}
