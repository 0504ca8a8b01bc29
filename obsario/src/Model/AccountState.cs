/*
 * Lists account lifecycle states as string constants equal to their names, from registered and
 * verified through pending and waiting validation to blocked or canceled.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AccountState{
		public const string Blocked = "Blocked";
		public const string Canceled = "Canceled";
		public const string Registered = "Registered";
		public const string Verified = "Verified";
		public const string WaitingValidation = "WaitingValidation";
		public const string AccountPending = "AccountPending";
	}
}
