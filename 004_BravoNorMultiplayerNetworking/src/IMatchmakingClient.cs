/*
 * Declares the matchmaking operations: start a search, poll, cancel, and send an ImHere request
 * for a game id.
 */
using BravoNor.Core.Services;

namespace BravoNor.Multiplayer.Networking
{
    public interface IMatchmakingClient
    {
        void FindMatchAsync();
        void PollForMatch();
        void CancelMatchmaking();
        void SendImHereRequest(string gameId);
    }
}
