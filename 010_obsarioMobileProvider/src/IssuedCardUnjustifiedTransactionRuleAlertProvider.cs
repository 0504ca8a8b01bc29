using obsario.Model;
using obsario.Provider;

namespace obsario.Mobile.Provider
{
	/// <summary>
	/// Has no members of its own.
	/// </summary>
	public class IssuedCardUnjustifiedTransactionRuleAlertProvider : IIssuedCardUnjustifiedTransactionRuleAlertProvider
	{
	}
}
