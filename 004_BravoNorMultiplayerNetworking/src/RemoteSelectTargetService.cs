/*
 * Target selection is simulated locally, then forwarded by RemotePlayService.
 */
using BravoNor.Core.Services;


namespace BravoNor.Multiplayer.Networking
{
    public class RemoteSelectTargetService : RemotePlayService, SelectTargetService
    {
    }
}
