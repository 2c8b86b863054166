/*
 * Produces a WebSocketSharp socket instance.
 */
using WebSocketSharp;

namespace BravoNor.Multiplayer.Networking
{
    public interface IWebSocketFactory
    {
        WebSocket GetWebsocket();
    }
}
