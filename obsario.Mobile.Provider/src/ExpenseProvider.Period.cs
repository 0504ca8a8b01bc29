using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using obsario.Model;
using obsario.Mobile.Provider.DbEntities;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// An expense of a period with the actual validation step of its report (GetPeriodExpenses).
	/// </summary>
	internal class ExpenseCountProjection
	{
		public Expense Expense { get; set; }
		public ExpenseReportValidationStep ActualValidationStep { get; set; }

		public ExpenseProjection ToProjection(List<StatusModel> status)
		{
			return new ExpenseProjection()
			{
				ID = this.Expense.ID,
				ExpenseDate = this.Expense.ExpenseDate,
				CreationDate = this.Expense.CreationDate,
				AmountTTC = this.Expense.AmountTTC,
				AmountReimbursableCalculated = this.Expense.AmountReimbursableCalculated,
				ImputCompanyDeviseConvRate = this.Expense.ImputCompanyDeviseConvRate,
				StatusCode = status.FirstOrDefault(s => s.ID == this.ActualValidationStep?.StatusID)?.Code,
				IsReimbursable = this.Expense.IsReimbursable ?? false,
			};
		}
	}

	public partial class ExpenseProvider
	{
		/// <summary>
		/// The actual (last created) validation step of the expense's report; null when the expense
		/// is in no report.
		/// </summary>
		ExpenseReportValidationStep getLastValidationStepForExpense(SQLiteConnection db, Expense expense)
		{
			if (expense.ExpenseReportID == null)
				return null;
			return db.FindWithQuery<ExpenseReportValidationStep>(
				"select * from ExpenseReportValidationSteps where ExpenseReportID = ? and IsActualStatus = 1 and Deleted is null order by CreationDate desc, ID desc",
				expense.ExpenseReportID.Value);
		}
	}
}
