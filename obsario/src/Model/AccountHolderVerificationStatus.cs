/*
 * Gives the three verification states as string constants equal to their names.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AccountHolderVerificationStatus{
		public const string Invalid = "Invalid";
		public const string Pending = "Pending";
		public const string Valid = "Valid";
	}
}
