/*
 * End-mulligan action; all sending logic comes from RemotePlayService, unchanged.
 */
using BravoNor.Core.Services;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteEndMulliganService : RemotePlayService, EndMulliganService
    {
    }
}
