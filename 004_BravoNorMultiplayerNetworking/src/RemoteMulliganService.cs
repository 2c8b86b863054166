/*
 * Mulligan service whose processing is entirely inherited from RemotePlayService.
 */
using BravoNor.Core.Services;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteMulliganService : RemotePlayService, MulliganService
    {
    }
}
