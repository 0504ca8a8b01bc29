/*
 * Gives the five account types as string constants equal to their names.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AccountType{
		public const string AdvancedCorporate = "AdvancedCorporate";
		public const string Corporate = "Corporate";
		public const string Free = "Free";
		public const string God = "God";
		public const string Pro = "Pro";
	}
}
