/*
 * Sync entity giving a recoverable rate, stored as a string, for each country and expense category
 * pair. It carries no initial condition, unlike the company-scoped models here.
 */
using obsario;
using obsario.Attributes;

namespace obsario.Model
{
	[SkipTypeScriptResourceGeneration]
	[SyncEntity]
	public class ExpenseCategCountryVatRecoverableRateModel : obsarioModel
	{
		[SyncEntityField]
		[SyncEntityReference(typeof(CountryModel))]
		public int CountryID { get; set; }
		[SyncEntityField]
		[SyncEntityReference(typeof(ExpenseCategoryModel))]
		public int ExpenseCategoryID { get; set; }
		[SyncEntityField]
		[SyncEntityIdentifier]
		public int ID { get; set; }
		[SyncEntityField]
		public string VatRecoverRate { get; set; }
	}
}
