/*
 * Lets subscribers listen for sync state updates through the StateUpdated event.
 */
using obsario.Mobile.Core.Helpers;
using System;

namespace obsario.Mobile.Core.WebServices
{
	public interface ISyncEvent
	{
		event EventHandler<StateUpdateEventArgs> StateUpdated;
	}
}
