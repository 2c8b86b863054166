/*
 * Declares sending a typed byte payload.
 */
namespace BravoNor.Multiplayer.Networking
{
    public interface PvPGameConnector
    {
        void Send(string type, byte[] bytes);
    }
}
