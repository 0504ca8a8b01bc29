/*
 * Row shape for the ExpensePerDiemExpenses table, matched on the int ExpensePerDiemStepID, with
 * nullable amount, variable and ratio columns that read back as null when never set.
 */
using SQLite;

namespace obsario.Mobile.Provider.DbEntities
{
    [Table("ExpensePerDiemExpenses")]
    public class ExpensePerDiemExpense
    {
        [PrimaryKey]
        public int ID { get; set; }
        public string UniqueID { get; set; }
        public int ExpensePerDiemStepID { get; set; }
        public long? ExpenseID { get; set; }
        public decimal? AdditionalReimbursmentAmountCalculated { get; set; }
        public int? AdditionalReimbursmentVariableID { get; set; }
        public decimal? DeductionRatioLimit { get; set; }
    }
}
