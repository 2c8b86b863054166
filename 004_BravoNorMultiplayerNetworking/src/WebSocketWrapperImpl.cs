/*
 * Adapts a WebSocketSharp socket to IWebSocketWrapper. Socket events arrive on the library's
 * threads. Each is logged, and its registered callback is routed to the main thread through
 * IActionRouter, as are all log calls. Connect, send and close run through Task.Run, so these
 * calls return without waiting. Destroy also runs on the main thread. It clears every callback
 * before disposing the socket, so events raised after that are not forwarded.
 */
using System;
using System.Threading.Tasks;
using EventAggregator;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using WebSocketSharp;
using ErrorEventArgs = WebSocketSharp.ErrorEventArgs;

namespace BravoNor.Multiplayer.Networking
{
    public class WebSocketWrapperImpl : IWebSocketWrapper
    {
        private const string PVP_CHANNEL = "PVP";

        private readonly IActionRouter ActionRouter;
        private readonly ChannelLogger Logger;
        /// <summary>
        /// Replaced on every ConnectAsync call and null until the first one; ScheduledDestroy
        /// relies on that null check.
        /// </summary>
        private WebSocket WebSocket;

        private System.Action OnOpenAction;
        private MessageHandler OnMessageAction;
        private Action<Exception, string> OnErrorAction;
        private Action OnCloseAction;

        [Construct]
        public WebSocketWrapperImpl(IActionRouter actionRouter, ChannelLogger logger)
        {
            ActionRouter = actionRouter;
            Logger = logger;
        }

        public void ConnectAsync(string url)
        {
            Logger.LogDebug(PVP_CHANNEL, string.Format("Connecting to {0}", url));

            WebSocket = new WebSocket(url);
            // Handlers are attached before Connect starts, so an early open or error event is not
            // missed.
            WebSocket.OnOpen += OnOpen;
            WebSocket.OnMessage += OnMessage;
            WebSocket.OnError += OnError;
            WebSocket.OnClose += OnClose;

            Task.Run(() => WebSocket.Connect()); // WebSocketSharp's *Async calls use delegate BeginInvoke, which .NET refuses
        }

        public void SendAsync(string data)
        {
            Log(string.Format("Sending string {0}", data));

            // The continuation logs true when the send finished without throwing and false when
            // the task faulted.
            Task.Run(() => WebSocket.Send(data)).ContinueWith(t => OnSendAsyncComplete(!t.IsFaulted));
        }

        public void SendAsync(byte[] serializedBytes)
        {
            Log(string.Format("Sending bytes"));

            Task.Run(() => WebSocket.Send(serializedBytes)).ContinueWith(t => OnSendAsyncComplete(!t.IsFaulted));
        }

        public void CloseAsync()
        {
            Task.Run(() => WebSocket.Close());
        }

        public void Destroy()
        {
            ActionRouter.RouteActionToMainThread(ScheduledDestroy);
        }

        public void RegisterOnMessage(MessageHandler onMessage)
        {
            // Each Register call replaces the previous callback, so only one handler per event is
            // held.
            OnMessageAction = onMessage;
        }

        public void RegisterOnConnected(Action onConnected)
        {
            OnOpenAction = onConnected;
        }

        public void RegisterOnError(Action<Exception, string> onError)
        {
            OnErrorAction = onError;
        }

        public void RegisterOnClose(Action onClose)
        {
            OnCloseAction = onClose;
        }

        private void OnMessage(object sender, MessageEventArgs e)
        {
            if (OnMessageAction != null)
            {
                // Checked again inside the routed delegate, because Destroy may clear the callback
                // after the socket thread queues it but before the main thread runs it.
                ActionRouter.RouteActionToMainThread(delegate { if (OnMessageAction != null) OnMessageAction(e.RawData); });
            }
        }

        private void OnSendAsyncComplete(bool result)
        {
            Log(string.Format("SendAsync complete: {0}", result));
        }

        /// <summary>
        /// Logging is routed to the main thread because this is called from socket and task
        /// threads.
        /// </summary>
        private void Log(string message)
        {
            ActionRouter.RouteActionToMainThread(
                delegate {
                    Logger.LogDebug(PVP_CHANNEL, message);
                }
            );
        }

        private void OnClose(object sender, CloseEventArgs e)
        {
            Log(string.Format("Websocket OnClose"));
            if (OnCloseAction != null)
            {
                // The delegate is captured when it is routed, so it still runs if Destroy clears
                // the field in the meantime. Messages and errors behave differently because they
                // re-check the field.
                ActionRouter.RouteActionToMainThread(OnCloseAction);
            }
        }

        private void OnError(object sender, ErrorEventArgs e)
        {
            Log(string.Format("Websocket OnError {0}", e.Message));
            if (OnErrorAction != null)
            {
                ActionRouter.RouteActionToMainThread(delegate { if (OnErrorAction != null) OnErrorAction(e.Exception, e.Message); });
            }
        }

        private void OnOpen(object sender, EventArgs e)
        {
            Log(string.Format("Websocket Connected"));
            if (OnOpenAction != null)
            {
                ActionRouter.RouteActionToMainThread(OnOpenAction);
            }
        }

        private void ScheduledDestroy()
        {
            // There is nothing to dispose if ConnectAsync was never called.
            if (WebSocket == null) return;

            // Callbacks are cleared first, so close or error events raised while disposing are not
            // forwarded.
            OnCloseAction = null;
            OnOpenAction = null;
            OnMessageAction = null;
            OnErrorAction = null;

            ((IDisposable) WebSocket)?.Dispose();
        }
    }
}
