/*
 * Concede action that is simulated locally, then sent through RemotePlayService.
 */
using BravoNor.Core.Services;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteConcedeService : RemotePlayService, ConcedeService
    {
    }
}
