/*
 * Keeps a list of callbacks for each event name and runs all callbacks registered for a name when
 * that event is reported. An empty or null name, or a null action, is ignored when subscribing.
 * Adding the same action twice makes it run twice. Removing it takes out one occurrence.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class EventNotifierImpl : EventNotifier
    {
        readonly Dictionary<string, List<Action>> ConnectionEventSubscribers = new Dictionary<string, List<Action>>();

        public void SubscribeForEvent(string connectionEvent, Action action)
        {
            if (!string.IsNullOrEmpty(connectionEvent) && action != null)
            {
                if (ConnectionEventSubscribers.ContainsKey(connectionEvent))
                {
                    ConnectionEventSubscribers[connectionEvent].Add(action);
                }
                else
                {
                    var subscribedCallbacks = new List<Action>() { action };
                    ConnectionEventSubscribers.Add(connectionEvent, subscribedCallbacks);
                }
            }
        }

        public void UnsubscribeFromEvent(string connectionEvent, Action action)
        {
            // ContainsKey throws on a null key, so unsubscribing with a null event name throws,
            // unlike subscribing. An event's list stays in the dictionary even after it becomes
            // empty.
            if (ConnectionEventSubscribers.ContainsKey(connectionEvent))
            {
                ConnectionEventSubscribers[connectionEvent].Remove(action);
            }
        }

        public void NotifyOfEvent(string key)
        {
            if (ConnectionEventSubscribers.ContainsKey(key))
            {
                // The loop works on a copy of the list, so a callback can subscribe or unsubscribe
                // while the loop runs without breaking it. Those changes apply from the next
                // notification.
                foreach (var callback in ConnectionEventSubscribers[key].ToArray())
                {
                    callback();
                }
            }
        }
    }
}
