/*
 * Two-state connection status: connected or not connected.
 */
namespace BravoNor.Multiplayer.Networking
{
    public enum Connectivity
    {
        Connected,
        NotConnected
    }
}
