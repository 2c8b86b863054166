/*
 * Receives matchmaking outcomes: a wait estimate as text, a made match, server errors from making
 * or polling a match, and a general error.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public interface MatchmakingStateUpdateHandler
    {
        void HandleWaitingForMatch(string timeToWait);
        void HandleMatchMade();
        void HandleMakeMatchError(ServerErrorResponseDto response);
        void HandleMatchPollingError(ServerErrorResponseDto reponse);
        void HandleError(GameError error);
    }
}
