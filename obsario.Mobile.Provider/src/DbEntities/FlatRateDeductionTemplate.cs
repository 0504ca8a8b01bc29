/*
 * Named template for an AccountID keyed by ID; FlatRateDeductionTemplateAmount rows carry that ID,
 * and Deleted is NULL unless set.
 */
using SQLite;
using System;

namespace obsario.Mobile.Provider.DbEntities
{
	[Table("FlatRateDeductionTemplates")]
	public class FlatRateDeductionTemplate
	{
		[PrimaryKey]
		public int ID { get; set; }
		public DateTime CreationDate { get; set; }
		public string UniqueID { get; set; }
		public string Name { get; set; }
		public DateTime? Deleted { get; set; }
		public int AccountID { get; set; }
	}
}
