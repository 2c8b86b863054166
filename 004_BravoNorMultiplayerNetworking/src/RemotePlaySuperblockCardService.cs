/*
 * Superblock card plays, processed and sent exactly as RemotePlayService does.
 */
using BravoNor.Core.Services;

namespace BravoNor.Multiplayer.Networking
{
    public class RemotePlaySuperblockCardService : RemotePlayService, PlaySuperblockCardService
    {
    }
}
