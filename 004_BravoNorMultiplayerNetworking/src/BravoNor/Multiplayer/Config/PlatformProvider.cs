/*
 * Supplies the current platform name, which the header providers compare with "Android" and send
 * as a header.
 */
namespace BravoNor.Multiplayer.Config
{
    public interface PlatformProvider
    {
        string GetCurrentPlatformString();
    }
}
