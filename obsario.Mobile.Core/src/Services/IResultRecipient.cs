/*
 * Exposes a Guid-keyed dictionary of TinyMessenger subscription tokens for result subscriptions.
 */
using System;
using System.Collections.Generic;
using TinyMessenger;

namespace obsario.Mobile.Core.Services
{
	public interface IResultRecipient
	{
		public Dictionary<Guid, TinyMessageSubscriptionToken > ResultsSubscription { get; }
	}
}
