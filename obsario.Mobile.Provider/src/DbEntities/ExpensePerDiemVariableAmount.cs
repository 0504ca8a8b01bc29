/*
 * Row shape for the ExpensePerDiemVariableAmounts table; the two int link columns default to zero,
 * while AmountCalculated and DeductionCount stay NULL until set.
 */
using obsario.Model;
using SQLite;
using System.Dynamic;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("ExpensePerDiemVariableAmounts")]
	public class ExpensePerDiemVariableAmount
	{
		[PrimaryKey]
		public int ID { get; set; }
		public int ExpensePerDiemExpenseID { get; set; }
		public int PerDiemAmountID { get; set; }
		public string UniqueID { get; set; }
		public decimal? AmountCalculated { get; set; }
        public int? DeductionCount { get; set; }
	}
}
