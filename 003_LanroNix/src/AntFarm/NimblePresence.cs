/*
 * Presence contract: connect, register an IPresenceCallBack, then subscribe or unsubscribe lists
 * of persona ids; each update reaches the listener as a persona id plus a status string.
 */
using System.Collections.Generic;

namespace AntFarm
{ 
	public interface NimblePresence
	{
		void ConnectToPreseneService();

		bool AddPresenceListener(IPresenceCallBack presenceCallback);

		bool SubscribeToUserPresenceUpdates(List<string> personaIds);

		bool UnsubscribeToUserPresenceUpdates(List<string> personaIds);

		void DisconnectToPresenceService();
	}

	public interface IPresenceCallBack
	{
		void PresenceCallback(string personaId, string statusString);
	}
}
