/*
 * One Amount of a FlatRateDeductionTemplateID with its AppliesFrom date; both are non-nullable, so
 * unset values store zero and DateTime.MinValue.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("FlatRateDeductionTemplateAmounts")]
	public class FlatRateDeductionTemplateAmount
	{
		[PrimaryKey]
		public int ID { get; set; }
		public decimal Amount { get; set; }
		public DateTime AppliesFrom { get; set; }
		public int FlatRateDeductionTemplateID { get; set; }
	}
}
