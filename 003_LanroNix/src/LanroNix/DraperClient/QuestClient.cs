/*
 * Posts a player's game variables to {endpoint}/{product}/{platform}/{language}/{playerId} and hands
 * back the "quests" array of the reply as a queue (empty when the reply has none).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BravoNor.Multiplayer.Networking;
using LanroNix.Utilities;

namespace LanroNix.DraperClient
{
    public class Quest
    {
        public Quest(Hashtable data)
        {
            Data = data;
        }

        public Hashtable Data { get; private set; }
    }

    public class QuestClient
    {
        private readonly string urlFormat;
        private readonly IHttp http;

        public QuestClient(string product, string platform, string language, IHttp http, string endpoint)
        {
            // Built once with a trailing slash so GetQuests only appends the player id. Endpoint
            // "e", product "p", platform "ios", language "en" and player "42" give
            // "e/p/ios/en/42".
            this.urlFormat = String.Format("{0}/{1}/{2}/{3}/", endpoint, product, platform, language);
            this.http = http;
        }

        public void GetQuests(string playerId, Dictionary<string, string> parameters, Action<Queue<Quest>> callback)
        {
            Hashtable body = new Hashtable();
            // Copies the string pairs into the {"game_variables": {...}} body.
            body.Add("game_variables", new Hashtable(parameters));
            // The status argument is ignored and only the body decides the result. A failed
            // request whose text has no "quests" array still calls callback, with an empty queue.
            http.Post(urlFormat + playerId, JSON.JsonEncode(body), delegate(int status, string text)
            {
                Queue<Quest> quests = new Queue<Quest>();
                Hashtable reply = JSON.JsonDecode(text) as Hashtable;
                ArrayList list = reply == null ? null : reply["quests"] as ArrayList;
                foreach (object quest in list ?? new ArrayList())
                {
                    // An entry that is not a JSON object gives a Quest whose Data is null.
                    quests.Enqueue(new Quest(quest as Hashtable));
                }
                callback(quests);
            });
        }
    }
}
