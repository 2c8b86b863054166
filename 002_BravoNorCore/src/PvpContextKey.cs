/*
 * Keys that tell the local service apart from the remote service in a PvP context.
 */
namespace BravoNor.Core
{
    public enum PvpContextKey
    {
        LocalService,
        RemoteService,
    }
}
