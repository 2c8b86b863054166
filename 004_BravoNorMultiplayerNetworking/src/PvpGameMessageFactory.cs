/*
 * Builds the base body shared by game requests: a new dictionary whose only entry maps the game-id
 * key to the model's matchmaking ticket. Callers add their own keys to it.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpGameMessageFactory
    {
        [Inject] public PvpModel PvpModel { private get; set; }

        public virtual Dictionary<string, string> CreateGameMessage()
        {
            return new Dictionary<string, string>
            {
                {PvPDataKey.GameId, PvpModel.MatchmakingTicket}
            };
        }
    }
}
