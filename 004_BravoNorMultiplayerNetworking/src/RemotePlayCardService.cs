/*
 * Card plays run locally, then reach the server via RemotePlayService.
 */
using BravoNor.Core.Services;

namespace BravoNor.Multiplayer.Networking
{
    public class RemotePlayCardService : RemotePlayService, PlayCardService
    {
    }
}
