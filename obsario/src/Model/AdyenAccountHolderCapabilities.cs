/*
 * Holds account holder capability names in lower camel case, so the values differ in case from the
 * constant names.
 */
using obsario.Model;

namespace obsario.Model
{
	[StringEnum]
	public static class AdyenAccountHolderCapabilities{
		public const string SendToThirdParty = "sendToThirdParty";
		public const string ReceiveFromThirdParty = "receiveFromThirdParty";
		public const string IssueBankAccount = "issueBankAccount";
	}
}
