/*
 * Declares logging of a server error response.
 */
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public interface ServerRequestErrorLogger
    {
        void LogError(ServerErrorResponseDto serverErrorResponseDto);
    }
}
