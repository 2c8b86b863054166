/*
 * Receives a request's outcome: the raw success body or a parsed server error.
 */
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public interface WebRequestResponseHandler
    {
        void HandleSuccessResponse(string responseBody);
        void HandleErrorResponse(ServerErrorResponseDto errorDto);
    }
}
