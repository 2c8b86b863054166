/*
 * End-turn service: local simulation first, then the play is sent.
 */
using BravoNor.Core.Services;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteEndTurnService : RemotePlayService, EndTurnService
    {
    }
}
