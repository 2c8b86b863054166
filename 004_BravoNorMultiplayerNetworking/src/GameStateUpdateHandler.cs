/*
 * Receives the outcomes of game requests: initialization, state updates, duplicate plays and
 * service failures. Errors are reported separately for initialization, sending a play and message
 * polling, each with the server's error body.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public interface GameStateUpdateHandler
    {
        void HandleGameInitialized();
        void HandleGameStateUpdated();
        void HandleGameInitializationError(GameError error, ServerErrorResponseDto serverErrorDto);
        void HandleSendPlayError(GameError error, ServerErrorResponseDto serverErrorDto);
        void HandleMessagePollError(GameError error, ServerErrorResponseDto serverErrorDto);
        void HandleFailure(ServiceFailure reason);
        void HandleDuplicatePlayReceived();
    }
}
