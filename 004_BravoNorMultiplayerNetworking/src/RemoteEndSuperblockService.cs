/*
 * Ends a superblock remotely; behaviour is inherited unchanged from RemotePlayService.
 */
using BravoNor.Core.Services;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteEndSuperblockService : RemotePlayService, EndSuperblockService
    {
    }
}
