/*
 * Holds a settable TinyMessenger token for the sender's navigation subscription.
 */
using TinyMessenger;

namespace obsario.Mobile.Core.Services
{
	public interface IResultSender
	{
		TinyMessageSubscriptionToken NavigationSubscriptionToken { get; set; }
	}
}
