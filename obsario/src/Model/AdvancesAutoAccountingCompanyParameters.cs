/*
 * Holds two company parameter keys for automatic advances accounting, each value equal to its
 * name.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AdvancesAutoAccountingCompanyParameters{
		public const string ExportAdvancesAutoAccounting = "ExportAdvancesAutoAccounting";
		public const string ExportAdvancesAutoAccountingFiles = "ExportAdvancesAutoAccountingFiles";
	}
}
