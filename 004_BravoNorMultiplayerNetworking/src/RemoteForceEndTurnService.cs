/*
 * Forced end of turn; inherits everything from RemotePlayService without changes.
 */
using BravoNor.Core.Services;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteForceEndTurnService : RemotePlayService, ForceEndTurnService
    {
    }
}
