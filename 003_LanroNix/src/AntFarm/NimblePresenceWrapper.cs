/*
 * Adapter over the Nimble presence service that keeps its own connection flag and a single update
 * listener. Callers must run ConnectToPreseneService first; until its callback reports success,
 * AddPresenceListener and both subscription methods return false without contacting the service.
 * Each call looks the presence component up again instead of caching it.
 * DisconnectToPresenceService removes the listener, disconnects and resets both fields, so the
 * connect, listen and subscribe sequence can run again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using AntFarm;

namespace AntFarm
{
    public class NimblePresenceWrapper : NimblePresence
    {
        bool isConnected;
        NimbleBridge_PresenceService.PresenceUpdatedListener presenceListener;

        /// <summary>
        /// Does not connect; that is left to ConnectToPreseneService.
        /// </summary>
        public NimblePresenceWrapper ()
        {
            
        }

        public void ConnectToPreseneService()
        {
            NimbleBridge_PresenceService.GetComponent().Connect(
                delegate(NimbleBridge_Error presenceError)
                {
                    if(presenceError.IsNull())
                    {
                        this.isConnected = true;
                    }
                    else
                    {
                        this.isConnected = false;
                    }
                });
        }

        /// <summary>
        /// Returns true only when connected and no listener is held yet; a second call before
        /// disconnecting returns false and keeps the first listener.
        /// </summary>
        public bool AddPresenceListener(IPresenceCallBack presenceCallback)
        {
            if (this.isConnected && this.presenceListener == null)
            {
                this.presenceListener = NimbleBridge_PresenceService.GetComponent().AddPresenceUpdatedListener(presenceCallback.PresenceCallback);
            }
            else
            {
                return false;
            }
            return true;
        }

        public bool SubscribeToUserPresenceUpdates(List<string> personaIds)
        {
            // Returns false when not connected, for a null or empty list, or on a service error,
            // and true only when Subscribe returns a null-object error; an empty list, for
            // example, returns false without any service call.
            if (this.isConnected && personaIds != null && personaIds.Count > 0)
            {
                NimbleBridge_Error error = NimbleBridge_PresenceService.GetComponent().Subscribe(personaIds);
                if (!error.IsNull())
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        public bool UnsubscribeToUserPresenceUpdates(List<string> personaIds)
        {
            // Same checks and results as SubscribeToUserPresenceUpdates, applied to Unsubscribe.
            if (this.isConnected && personaIds != null && personaIds.Count > 0)
            {
                NimbleBridge_Error error = NimbleBridge_PresenceService.GetComponent().Unsubscribe(personaIds);
                if (!error.IsNull())
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        public void DisconnectToPresenceService()
        {
            if (isConnected)
            {
                NimbleBridge_PresenceService.GetComponent().RemovePresenceUpdatedListener(presenceListener);
                NimbleBridge_PresenceService.GetComponent().Disconnect();
                presenceListener = null;
                isConnected = false;
            }
        }

    }
}
