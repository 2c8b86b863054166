/*
 * Callback that receives one raw web socket message as bytes.
 */
namespace BravoNor.Multiplayer.Networking
{
    public delegate void MessageHandler(byte[] data);
}
