/*
 * Plays one match against a remote opponent from the console. The constructor binds networking,
 * identity, matchmaking and PvP client classes on top of a Bind-only GameSetup, with this object
 * as the handler for matchmaking and game-state events. Play then waits on the main thread's queue
 * for each stage in turn: a match, the server's game, and a finished game with no play left
 * unsent. Console lines are read on a background thread and queued to the main thread, and any
 * handler's error sets Error, which ends each wait.
 */
using System;
using System.IO;
using System.Threading;
using BravoNor.Core;
using BravoNor.Core.Serialization;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Identity;
using BravoNor.Multiplayer.Networking;
using strange.extensions.injector.api;

namespace BravoNor.Start
{
    // The PvP mode (--pvp URL [--name NAME] [--faction Plant|Zombie] [--ai]): the PvP client joined to the game's
    // injector; the local player's plays go through the Remote* services to the server, the opponent's come back
    // through the poller. Network answers run on the main thread's queue, as do the typed commands ('cancel' while
    // waiting for a match ends the search).
    public class PvpGame : GameStateUpdateHandler, MatchmakingStateUpdateHandler
    {
        public readonly GameSetup Setup;
        public readonly MainThreadQueue MainThread;
        public readonly PvpModel Model;
        public readonly PvpPlaySender Sender = new PvpPlaySender();
        public ConsoleGame Game;
        /// <summary>
        /// Matched, Initialized and Cancelled are set by the handlers and by Command, and are read
        /// by Play's waits.
        /// </summary>
        public bool Matched;
        public bool Initialized;
        public bool Cancelled;
        /// <summary>
        /// Any non-null value makes Await return false.
        /// </summary>
        public string Error;
        private readonly TextWriter Out;

        public PvpGame(string url, PlayerSelectionData selection, MainThreadQueue mainThread, TextWriter output)
        {
            Out = output;
            MainThread = mainThread;
            // The client reads the local selection from this model, and the opponent's selection
            // appears there once a match is made.
            Model = new PvpModel { PlayerSelectionData = selection };
            // Bound without a seed and without initialising a game, because the server supplies
            // it.
            Setup = GameSetup.Bind(null);
            IInjectionBinder binder = Setup.Injector.binder;
            var urls = new MultiplayerUrlFactory();
            // A trailing slash is trimmed from the server URL.
            urls.SetUrl(url.TrimEnd('/'));
            var identity = new SessionIdentityProvider(selection.PlayerId);
            var host = new HostBuildInfoProvider();
            var states = new BasicStateMachine<Cancelable>();
            // Both states map to NullCancelable.Instance.
            states.Set("cancellable", NullCancelable.Instance);
            states.Set("uncancellable", NullCancelable.Instance);
            binder.Bind<MultiplayerUrlFactory>().ToValue(urls);
            binder.Bind<ISerializationPlatform>().ToValue(new ModelSerializationPlatform(new BitSmasher()));
            binder.Bind<PvpModel>().ToValue(Model);
            binder.Bind<IInjectionBinder>().ToValue(binder);
            binder.Bind<JsonWrapper>().ToSingleton();
            binder.Bind<JsonClassDeserializationWrapper>().ToSingleton();
            binder.Bind<ChannelLogger>().ToSingleton();
            // Routed actions and routines run on the MainThreadQueue, which Await drains.
            binder.Bind<IActionRouter>().ToValue(mainThread);
            binder.Bind<IRoutineRunner>().ToValue(mainThread);
            binder.Bind<HttpFactory>().To<HttpClientHttpFactory>().ToSingleton();
            binder.Bind<CancelableDelayHandler>().To<MainThreadDelayHandler>().ToSingleton();
            binder.Bind<ServerRequestErrorLogger>().To<ChannelServerRequestErrorLogger>().ToSingleton();
            binder.Bind<AuthedIdentityProvider>().ToValue(identity);
            binder.Bind<AuthTokenProvider>().ToValue(identity);
            binder.Bind<BuildInfoProvider>().ToValue(host);
            binder.Bind<PlatformProvider>().ToValue(host);
            binder.Bind<AssetBundleInfoProvider>().ToValue(host);
            binder.Bind<BasicStateMachine<Cancelable>>().ToValue(states);
            // This instance receives the game-state and matchmaking events.
            binder.Bind<GameStateUpdateHandler>().ToValue(this);
            binder.Bind<MatchmakingStateUpdateHandler>().ToValue(this);
            PvpServerCommunicationBinder.BindDependencies(Setup.Injector);
            MatchmakingClientBinder.BindDependencies(Setup.Injector);
            PvpClientBinder.BindDependencies(Setup.Injector);
            PvpClientBinder.BindServices(Setup.Injector);
            // The poster is the counting PvpPlaySender, injected, so the end of Play can wait
            // until its posts finish.
            binder.Bind<PvpPlayPoster>().ToValue(Setup.Injector.Inject(Sender));
        }

        // Sets the exit code: 1 for a usage error or when the network, matchmaking or the game's start gives up.
        public static void Run(string url, string[] args)
        {
            // The default name adds the process id, e.g. player4321, so clients on one machine get
            // different names.
            string name = Program.Option(args, "--name", "player" + Environment.ProcessId);
            string faction = Program.Option(args, "--faction", "Plant");
            if (name == null || (faction != "Plant" && faction != "Zombie"))
            {
                Program.Fail(name == null ? "--name needs a name" : "--faction needs Plant or Zombie" + (faction == null ? "" : ", not '" + faction + "'"));
                return;
            }
            var selection = new PlayerSelectionData { PlayerId = name, Faction = Enum.Parse<FactionType>(faction) };
            var pvp = new PvpGame(url, selection, new MainThreadQueue(), Console.Out);
            // ReadLine blocks, so reading runs on this thread, which only forwards each line to
            // the main queue; as a background thread it does not keep the process alive.
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string command = line;
                    pvp.MainThread.RouteActionToMainThread(() => pvp.Command(command));
                }
            }) { IsBackground = true }.Start();
            Environment.ExitCode = pvp.Play(Array.IndexOf(args, "--ai") >= 0) ? 0 : 1;
        }

        // Finds a match, takes the game the server set up and plays it to its end; false if something gave up.
        public bool Play(bool aiPlaysLocal)
        {
            // Each stage waits on the main queue, and an error ends the wait with false.
            Setup.Get<IMatchmakingClient>().FindMatchAsync();
            if (!Await(() => Matched || Cancelled))
            {
                return false;
            }
            if (Cancelled)
            {
                // A cancelled search counts as success, giving exit code 0.
                return true;
            }
            Setup.Get<PvpGameInitializer>().InitializeGame();
            if (!Await(() => Initialized))
            {
                return false;
            }
            StartGame(aiPlaysLocal);
            // Ends once the game is over and every posted play has completed.
            return Await(() => Game.IsOver && Sender.Unsent == 0);
        }

        // A typed line: a command once the game has started; before, 'cancel' ends the search for a match.
        public void Command(string line)
        {
            // Once the game exists, lines go to ConsoleGame, and an accepted play lets the AI take
            // the decisions it may.
            if (Game != null)
            {
                if (Game.Execute(line))
                {
                    Game.RunAi();
                }
            }
            else if (line.Trim() == "cancel" && !Matched)
            {
                Setup.Get<IMatchmakingClient>().CancelMatchmaking();
                Cancelled = true;
                Out.WriteLine("Search cancelled.");
            }
            else
            {
                Out.WriteLine("Not in a game yet; 'cancel' ends the search for a match.");
            }
        }

        // Runs the main thread's queue until done() holds; false on an error or time-out.
        public bool Await(Func<bool> done, int timeoutMs = -1)
        {
            // True only when the condition held and no error was set.
            return MainThread.RunUntil(() => done() || Error != null, timeoutMs) && Error == null;
        }

        // The game as the server set it up, started through the Remote StartGameService (which starts the poller).
        public void StartGame(bool aiPlaysLocal)
        {
            // Plays go through Remote's services, and OpponentIsRemote keeps the AI off the
            // opponent's decisions.
            Game = new ConsoleGame(Setup, Out) { AiPlaysBoth = aiPlaysLocal, OpponentIsRemote = true, ServiceFor = Remote };
            Play play = Setup.Get<PlayBuilder>().BuildEmpty();
            play.Type = PlayType.StartGame;
            StartGameService service = Setup.Get<StartGameService>();
            // A failed start sets Error, which ends the next Await with false.
            new ServiceSubscription().Subscribe(service, () => { }, failure => Error = "Starting the game failed: " + failure);
            service.Process(play);
            Setup.GameModel.GameState = GameState.Playing;
            Game.RunAi();
        }

        /// <summary>
        /// Maps each play type to its injected service; any other type throws
        /// MissingServiceException, which Submit reports as a refusal.
        /// </summary>
        private Service Remote(PlayType type)
        {
            switch (type)
            {
                case PlayType.PlayCard: return Setup.Get<PlayCardService>();
                case PlayType.EndTurn: return Setup.Get<EndTurnService>();
                case PlayType.SelectTarget: return Setup.Get<SelectTargetService>();
                case PlayType.Mulligan: return Setup.Get<MulliganService>();
                case PlayType.EndMulligan: return Setup.Get<EndMulliganService>();
                case PlayType.PlaySuperblockCard: return Setup.Get<PlaySuperblockCardService>();
                case PlayType.EndSuperblock: return Setup.Get<EndSuperblockService>();
                case PlayType.Concede: return Setup.Get<ConcedeService>();
                case PlayType.ForceEndTurn: return Setup.Get<ForceEndTurnService>();
                default: throw new MissingServiceException(type);
            }
        }

        private void Fail(string what, GameError error, ServerErrorResponseDto dto)
        {
            // Error holds the game error code and, when the server replied, its status, URL and
            // detail, plus the debug text when present.
            string debug = dto == null || string.IsNullOrEmpty(dto.ErrorDebug) ? "" : ": " + dto.ErrorDebug;
            Error = what + ": " + error.ErrorCode + (dto == null ? "" : " (" + dto.StatusCode + " " + dto.RequestedUrl + " " + dto.ErrorDetail + debug + ")");
            Out.WriteLine(Error);
        }

        public void HandleWaitingForMatch(string timeToWait)
        {
            Out.WriteLine("Waiting for an opponent (about {0} s)...", timeToWait);
        }

        public void HandleMatchMade()
        {
            // Setting Matched ends Play's first wait.
            Matched = true;
            Out.WriteLine("Match found: {0} against {1} ({2}), game {3}.", Model.PlayerSelectionData.PlayerId, Model.OpponentSelectionData.PlayerId,
                Model.OpponentSelectionData.Faction, Model.MatchmakingTicket);
        }

        public void HandleMakeMatchError(ServerErrorResponseDto response)
        {
            Fail("Matchmaking failed", new GameError(GameErrorCode.MatchmakingServerError), response);
        }

        public void HandleMatchPollingError(ServerErrorResponseDto response)
        {
            Fail("Match polling failed", new GameError(GameErrorCode.MatchmakingNetworkError), response);
        }

        public void HandleError(GameError error)
        {
            Fail("Matchmaking failed", error, null);
        }

        public void HandleGameInitialized()
        {
            // Setting Initialized ends Play's second wait.
            Initialized = true;
            Out.WriteLine("Game initialised from the server's state: you are #{0}, the opponent #{1}.", Setup.GameModel.LocalPlayerId, Setup.GameModel.OpponentPlayerId);
        }

        // An opponent's play, replayed: its records under its own heading now, the local AI's answer after the whole poll.
        public void HandleGameStateUpdated()
        {
            // Records added by the opponent's play are printed under their own heading.
            Out.WriteLine("The opponent's play:");
            Game.PrintRecords();
            Out.WriteLine();
            MainThread.RouteActionToMainThread(() => Game.RunAi());
        }

        public void HandleGameInitializationError(GameError error, ServerErrorResponseDto serverErrorDto)
        {
            Fail("Game initialisation failed", error, serverErrorDto);
        }

        public void HandleSendPlayError(GameError error, ServerErrorResponseDto serverErrorDto)
        {
            Fail("Sending a play failed", error, serverErrorDto);
        }

        public void HandleMessagePollError(GameError error, ServerErrorResponseDto serverErrorDto)
        {
            Fail("Polling for the opponent's plays failed", error, serverErrorDto);
        }

        public void HandleFailure(ServiceFailure reason)
        {
            Out.WriteLine("The opponent's play was refused here: {0}", reason);
        }

        public void HandleDuplicatePlayReceived()
        {
            Out.WriteLine("A play received twice was dropped.");
        }
    }

    // Counts the plays still on their way to the server, so the program ends only once they are sent.
    public class PvpPlaySender : PvpPlayPoster
    {
        /// <summary>
        /// Posts started minus posts completed; Play's last wait needs this to be 0.
        /// </summary>
        public int Unsent;

        public override void Post(string url, string data)
        {
            // Counted before the base post starts, so a completion cannot arrive before its
            // increment.
            Unsent++;
            base.Post(url, data);
        }

        public override void HandlePostComplete()
        {
            Unsent--;
            base.HandlePostComplete();
        }
    }
}
