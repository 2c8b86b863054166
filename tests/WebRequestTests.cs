/*
 * Exercises the multiplayer request layer against loopback servers: an HttpListener answers each
 * POST with a status and body chosen by attempt number, and a websocket-sharp server answers a
 * join request. The test class also acts as the delay handler and error logger that the game's
 * injector gives the request sender. Each retry wait is therefore recorded and its completion
 * queued on the main-thread queue rather than waited out. Tests drive that queue with game.Await
 * or main.RunUntil, bounded at 10000, and then check the shared requests, delays and retried
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Identity;
using BravoNor.Multiplayer.Networking;
using BravoNor.Start;
using WebSocketSharp;
using WebSocketSharp.Server;
using Xunit;

// MultiplayerUrlFactory's base URL is static: the classes that set it must not run alongside others.
[CollectionDefinition("MultiplayerUrl", DisableParallelization = true)]
public class MultiplayerUrlCollection
{
}

// 004's request layer and websocket join request, bound as the start program's PvP mode binds them, against
// loopback servers the tests start; retry waits are recorded and run at once (the host's delay handler).
[Collection("MultiplayerUrl")]
public class WebRequestTests : IDisposable, CancelableDelayHandler, ServerRequestErrorLogger
{
    private readonly HttpListener listener = new HttpListener();
    private readonly MainThreadQueue main = new MainThreadQueue();
    private readonly PvpGame game;
    /// <summary>
    /// Every request received, in arrival order; the count right after adding one is its 1-based
    /// attempt number. It is locked because Serve runs on a pool thread.
    /// </summary>
    private readonly List<(string Body, string Path, NameValueCollection Headers)> requests = new List<(string, string, NameValueCollection)>();
    /// <summary>
    /// Seconds asked of each retry wait, one entry per Delay call.
    /// </summary>
    private readonly List<float> delays = new List<float>();
    /// <summary>
    /// Errors handed to the logger; the tests expect one per failed attempt that is then retried,
    /// not one for a final failure or for PostWithoutRetries.
    /// </summary>
    private readonly List<ServerErrorResponseDto> retried = new List<ServerErrorResponseDto>();
    /// <summary>
    /// Maps the attempt number to a status and body; each test sets it before posting.
    /// </summary>
    private Func<int, (int, string)> answer;

    public WebRequestTests()
    {
        // One base URL serves as both the listener prefix and the game's server address, so the
        // sender's posts reach this listener.
        string url = "http://127.0.0.1:" + Loopback.FreePort();
        listener.Prefixes.Add(url + "/");
        listener.Start();
        // Serve loops on a pool thread until the listener is closed.
        Task.Run(Serve);
        game = new PvpGame(url, new PlayerSelectionData { PlayerId = "alice", Faction = FactionType.Plant }, main, TextWriter.Null);
        // These bindings come after PvpGame is built, so injecting game.Sender afterwards is what
        // gives the existing sender the recording delay handler and logger.
        game.Setup.Injector.binder.Bind<CancelableDelayHandler>().ToValue(this);
        game.Setup.Injector.binder.Bind<ServerRequestErrorLogger>().ToValue(this);
        game.Setup.Injector.Inject(game.Sender);
    }

    public void Dispose()
    {
        // Closing makes the blocked GetContext throw, which ends Serve.
        listener.Close();
    }

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            int attempt;
            lock (requests)
            {
                // Body, path and headers are captured before answering; the first request gets
                // attempt number 1.
                requests.Add((new StreamReader(context.Request.InputStream).ReadToEnd(), context.Request.Url.AbsolutePath, context.Request.Headers));
                attempt = requests.Count;
            }
            (int status, string body) = answer(attempt);
            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body));
            context.Response.Close();
        }
    }

    /// <summary>
    /// Records the wait without waiting: the completion runs only when a test pumps the main queue,
    /// and only if the returned TokenCancelable has not been cancelled by then.
    /// </summary>
    Cancelable CancelableDelayHandler.Delay(float seconds, Action onCompletion)
    {
        delays.Add(seconds);
        var delay = new TokenCancelable();
        main.RouteActionToMainThread(() =>
        {
            if (!delay.Source.IsCancellationRequested)
            {
                onCompletion();
            }
        });
        return delay;
    }

    void ServerRequestErrorLogger.LogError(ServerErrorResponseDto error)
    {
        retried.Add(error);
    }

    [Fact]
    public void APlayPostIsRetriedAfterEachFailureWithTheProvidersHeadersUntilItSucceeds()
    {
        // Attempts 1 and 2 get 503 with a body that is not JSON, and attempt 3 gets 200, so there
        // are three requests, two retries and two 5-second waits.
        answer = n => n < 3 ? (503, "busy") : (200, "{\"ty\":\"PlayResponse\"}");
        string url = game.Setup.Get<MultiplayerUrlFactory>().GetUrl(MpCompleteUrl.PvPPlay);
        game.Sender.Post(url, "{\"gi\":\"g1\"}");
        Assert.True(game.Await(() => game.Sender.Unsent == 0, 10000));
        Assert.Equal(new[] { 5f, 5f }, delays);
        Assert.Equal(2, retried.Count);
        // An unparseable error body yields that fixed ErrorDetail, with the raw body kept in
        // ErrorDebug.
        Assert.All(retried, e => Assert.Equal((503, url, "Could not parse ServerErrorResponseDto", "busy"), (e.StatusCode, e.RequestedUrl, e.ErrorDetail, e.ErrorDebug)));
        Assert.Equal(3, requests.Count);
        foreach (var request in requests)
        {
            // The PvPPlay URL resolves to this path under the listener's base, and retries resend
            // the same body.
            Assert.Equal(("{\"gi\":\"g1\"}", "/pvp/v1/pvpSendUpdate"), (request.Body, request.Path));
            Assert.Equal("application/json", request.Headers["Content-Type"]);
            Assert.Equal(game.Setup.Get<AuthTokenProvider>().GetCurrentAuthToken(), request.Headers["EADP-AUTH-TOKEN"]);
            Assert.Equal("alice", request.Headers["EADP-PERSONA-ID"]);
            // Headers are checked on every attempt, so each retry must rebuild them through the
            // providers.
            Assert.Equal(AuthedRequestHeaderProvider.IOS_CLIENT_ID, request.Headers["X-EADP-Client-Id"]);
            Assert.Equal(Environment.OSVersion.Platform.ToString(), request.Headers["X-Pvzh-Platform"]);
            Assert.Equal("unknown", request.Headers["X-Pvzh-Content-Version"]);
            Assert.Equal(game.Setup.Get<BuildInfoProvider>().GetBuildVersion(), request.Headers["X-Pvzh-Client-Version"]);
        }
    }

    [Fact]
    public void APostThatKeepsFailingGivesUpAfterItsRetriesAndOneWithoutRetriesAfterOneTry()
    {
        // Every attempt fails with a parseable error body whose ErrorDetail is "down".
        answer = n => (500, "{\"ErrorCode\":\"error_failed_to_process_pvp_init\",\"ErrorDetail\":\"down\"}");
        string url = game.Setup.Get<MultiplayerUrlFactory>().GetUrl(MpCompleteUrl.PvPPlay);
        game.Sender.Post(url, "{}");
        // The condition is never true, so Await uses its whole bound and returns false; game.Error
        // then holds the message built from status, URL and detail.
        Assert.False(game.Await(() => false, 10000));
        Assert.Equal("Sending a play failed: PvpNetworkError (500 " + url + " down)", game.Error);
        // One first try plus three retries gives four requests, three logged errors and three
        // 5-second waits.
        Assert.Equal((4, 3), (requests.Count, retried.Count));
        Assert.Equal(new[] { 5f, 5f, 5f }, delays);
        ServerErrorResponseDto error = null;
        // Sends once and hands the error to the callback, which RunUntil waits for by pumping the
        // main queue.
        game.Setup.Get<PvpDataPoster>().PostWithoutRetries(url, "{}", e => error = e);
        Assert.True(main.RunUntil(() => error != null, 10000));
        // Only the request count grows, from 4 to 5; no wait and no log entry are added.
        Assert.Equal((5, 3, 3), (requests.Count, retried.Count, delays.Count));
        Assert.Equal(ServerErrorResponseDto.ErrorCodes.error_failed_to_process_pvp_init, error.ErrorCode);
    }

    /// <summary>
    /// Answers the first message and then closes the session, so the client sees a reply followed
    /// by a close.
    /// </summary>
    private class JoinService : WebSocketBehavior
    {
        public Func<byte[], byte[]> Answer;

        protected override void OnMessage(MessageEventArgs e)
        {
            Send(Answer(e.RawData));
            Sessions.CloseSession(ID);
        }
    }

    [Fact]
    public void TheJoinRequestReachesAWebsocketServerAndTheWrapperReportsItsAnswerAndClose()
    {
        var serverSide = new ModelSerializationPlatform(new BitSmasher());
        PvpEnvelopeMessage received = null;
        string ticket = null;
        int port = Loopback.FreePort();
        var server = new WebSocketServer("ws://127.0.0.1:" + port);
        server.AddWebSocketService<JoinService>("/pvp", () => new JoinService
        {
            Answer = bytes =>
            {
                // A separate platform over BitSmasher decodes the envelope and then the join
                // command inside its Data.
                received = serverSide.Deserialize(bytes, new PvpEnvelopeMessage());
                ticket = serverSide.Deserialize(received.Data, new JoinGameWithTicketCommandDto()).Ticket;
                var ok = new CommandSuccessResponseDto { CommandType = "JoinGame" };
                return serverSide.Serialize(new PvpEnvelopeMessage { Type = "Response", DataType = "CommandSuccess", Data = serverSide.Serialize(ok) });
            }
        });
        server.Start();
        game.Setup.Injector.binder.Bind<IWebSocketWrapper>().To<WebSocketWrapperImpl>();
        var platform = game.Setup.Get<ISerializationPlatform>();
        var socket = game.Setup.Get<IWebSocketWrapper>();
        byte[] join = new JoinRequestBuilder(platform).BuildJoinGameRequest("g1");
        byte[] reply = null;
        bool closed = false;
        string error = null;
        // Callbacks are registered before connecting, and the join is sent only once the socket
        // reports it is connected.
        socket.RegisterOnConnected(() => socket.SendAsync(join));
        socket.RegisterOnMessage(data => reply = data);
        socket.RegisterOnClose(() => closed = true);
        socket.RegisterOnError((e, message) => error = message);
        socket.ConnectAsync("ws://127.0.0.1:" + port + "/pvp");
        Assert.True(main.RunUntil(() => closed, 10000));
        server.Stop();
        Assert.Equal(("Command", "JoinGame", "g1"), (received.Type, received.DataType, ticket));
        var answered = platform.Deserialize(reply, new PvpEnvelopeMessage());
        Assert.Equal(("Response", "CommandSuccess"), (answered.Type, answered.DataType));
        Assert.Equal("JoinGame", platform.Deserialize(answered.Data, new CommandSuccessResponseDto()).CommandType);
        Assert.Null(error);

        // The server is already stopped, so this reconnect on the same wrapper gets no answer; the
        // test expects a close to be reported with no error.
        closed = false;
        socket.ConnectAsync("ws://127.0.0.1:" + port + "/pvp");
        Assert.True(main.RunUntil(() => closed, 10000));
        Assert.Null(error);
    }
}
