/*
 * Holds accounting permission codes, whose values are upper-case ACCOUNTING_ strings rather than
 * the constant names.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AccountingPermissions{
		public const string CountElements = "ACCOUNTING_COUNT_ELEMENTS";
		public const string ReadHistory = "ACCOUNTING_READ_HISTORY";
		public const string DeleteAccountings = "ACCOUNTING_DELETE";
	}
}
