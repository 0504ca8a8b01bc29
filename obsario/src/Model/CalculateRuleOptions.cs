/*
 * Inputs for rule calculation. AffectedUserID is -1 when not set, and the date, category and
 * company filters are nullable.
 */
using System;

namespace obsario.Model
{
	public class CalculateRuleOptions
	{
		public int AffectedUserID { get; set; } = -1;
		public ExpenseModel Expense { get; set; }
		public DateTime? ControlDate { get; set; }
		public int? ControlCategory { get; set; }
		public int? CompanyID { get; set; }
	}

}
