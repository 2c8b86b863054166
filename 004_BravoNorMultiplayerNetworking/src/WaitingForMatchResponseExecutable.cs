/*
 * Handles a waiting-for-match response. It reads the "eta" integer from the parsed JSON data,
 * reports it as text to the matchmaking handler, and then polls again. Data must be set before
 * Execute is called.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public interface JsonExecutable : IExecutable
    {
        Dictionary<string, object> Data { get; set; }
    }

    public class WaitingForMatchResponseExecutable : JsonExecutable, IExecutable
    {
        public const string WAIT_TIME_KEY = "eta";

        [Inject]
        public MatchmakingStateUpdateHandler StateUpdateHandler { private get; set; }
        
        [Inject]
        public IMatchmakingClient Poller { private get; set; }

        public Dictionary<string, object> Data { get; set; }
        
        public void Execute()
        {
            var valueProvider = new JsonValueProvider(Data);
            // Example: Data {"eta": 30} is reported as "30", and then the next poll is requested.
            int etaInSeconds = valueProvider.GetValue<int>(WAIT_TIME_KEY);
            StateUpdateHandler.HandleWaitingForMatch(etaInSeconds.ToString());
            Poller.PollForMatch();
        }
    }
}
