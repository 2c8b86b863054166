/*
 * Wraps a web socket behind callback registration and asynchronous connect, send and close calls.
 * WebSocketWrapperImpl keeps one callback per kind, delivers each on the main thread, and clears
 * them all in Destroy.
 */
using System;
using System.Net.WebSockets;
using BravoNor.Engine;

namespace BravoNor.Multiplayer.Networking
{
    public interface IWebSocketWrapper
    {
        void RegisterOnMessage(MessageHandler onMessage);
        void RegisterOnConnected(Action onConnected);
        void RegisterOnError(Action<Exception, string> onError);
        void RegisterOnClose(Action onClose);
        void ConnectAsync(string url);
        void SendAsync(string data);
        void SendAsync(byte[] serializedBytes);
        void CloseAsync();
        void Destroy();
    }
}
