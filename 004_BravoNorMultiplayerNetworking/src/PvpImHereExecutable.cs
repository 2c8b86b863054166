/*
 * Reacts to a server message carrying a game id by reading that id from Data and asking the
 * matchmaking client for SendImHereRequest, which makes matchmaking uncancellable.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpImHereExecutable : JsonExecutable, IExecutable
    {
        [Inject] public IMatchmakingClient MatchmakingClient { private get; set; }
        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var values = new JsonValueProvider(Data);
            var gameId = values.GetValue<string>(PvPDataKey.GameId);
            MatchmakingClient.SendImHereRequest(gameId);
        }
    }
}
