/*
 * Drives the matchmaking requests. Finding a match and polling for one are posted as cancellable
 * requests whose handle is kept. The im-here request for a found game is posted with the handle
 * cleared, so it cannot be cancelled. Each request body is a JSON map of short keys built from
 * PvpModel, and each call moves the injected state machine into the matching state. Errors go to
 * the matchmaking state update handler. The file also holds a no-op executable and the injector
 * bindings for the PvP client types and the remote services.
 */
using System.Collections.Generic;
using System;
using BravoNor.Core.Serialization;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Multiplayer.Config;
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// State carries between calls only through cachedPostHandle and the state machine that the
    /// requests move.
    /// </summary>
    public class MatchmakingClient : IMatchmakingClient
    {
        //logging
        [Inject] public ChannelLogger Logger { private get; set; }
        [Inject]public ISerializationPlatform SerializationPlatform{ get; set;}
        [Inject] public BravoNor.Multiplayer.Config.MultiplayerUrlFactory MultiplayerConfig{ get; set;}
        [Inject] public PvpModel PvpModel { private get; set; }
        [Inject] public JsonWrapper JsonWraps { private get; set; }
        [Inject] public PvpDataPoster Poster { private get; set; }
        [Inject] public MatchmakingStateUpdateHandler StateUpdateHandler { private get; set; }
        [Inject] public IRoutineRunner Runner {get;set;}
        [Inject] public BasicStateMachine<Cancelable> MatchMakingStateMachine {get;set;}
        /// <summary>
        /// Handle of the last cancellable post. It is null when none was made, after a cancel, or
        /// after an uncancellable request, which makes CancelMatchmaking do nothing.
        /// </summary>
        private Cancelable cachedPostHandle;

        /// <summary>
        /// Search and poll send the same body; they differ only in URL and error handler.
        /// </summary>
        public void FindMatchAsync()
        {
            string body = BuildRequestBody();
            string url = MultiplayerConfig.GetUrl(MpCompleteUrl.MatchMaking);
            MakeCancellableRequest(url, body, StateUpdateHandler.HandleMakeMatchError);
        }

        public void PollForMatch()
        {
            string body = BuildRequestBody();
            string url = MultiplayerConfig.GetUrl(MpCompleteUrl.MatchPoll);
            MakeCancellableRequest(url, body, StateUpdateHandler.HandleMatchPollingError);
        }

        /// <summary>
        /// Reuses the polling error handler instead of a handler of its own.
        /// </summary>
        public void SendImHereRequest(string gameId)
        {
            string body = BuildImHereRequestBody(gameId);
            string url = MultiplayerConfig.GetUrl(MpCompleteUrl.ImHere);
            MakeUncancellableRequest(url, body, StateUpdateHandler.HandleMatchPollingError);
        }

        void MakeUncancellableRequest(string url, string body, Action<ServerErrorResponseDto> handleMatchPollingError)
        {
            // Clearing the handle first means CancelMatchmaking can no longer reach an earlier
            // cancellable post either, since its handle is gone.
            cachedPostHandle = null;
            // The transition happens before posting, unlike in MakeCancellableRequest, so the
            // machine is already uncancellable if the post reports back at once.
            MatchMakingStateMachine.TransitionTo("uncancellable");
            Poster.PostWithoutRetries(url, body, handleMatchPollingError);
        }

        private void MakeCancellableRequest(string url, string body, Action<ServerErrorResponseDto> errorHandler)
        {
            Logger.LogDebug("PVP", "Using Matchmaking url: " + url);
            // The handle is stored before the transition, so anything reacting to the cancellable
            // state can cancel this very post.
            cachedPostHandle = Poster.PostWithoutRetries(url, body, errorHandler);
            MatchMakingStateMachine.TransitionTo("cancellable");
        }

        /// <summary>
        /// Carries the game id instead of selection data; faction and mode use the same encoding as
        /// BuildRequestBody.
        /// </summary>
        string BuildImHereRequestBody(string gameId)
        {
            var facStr = GetFactionStringFromFactionType(PvpModel.PlayerSelectionData.Faction);
            var data = new Dictionary<string, string> {
                {PvPDataKey.GameId, gameId},
                {PvPDataKey.FactionKey, facStr},
                {PvPDataKey.Mode, PvpModel.Mode.ToString().ToLower()},
            };

            return JsonWraps.Serialize(data);
        }

        /// <summary>
        /// Cancels at most once. The handle is cleared after use, and a call with no handle does
        /// nothing.
        /// </summary>
        public void CancelMatchmaking()
        {
            if (cachedPostHandle != null)
            {
                cachedPostHandle.Cancel();
                cachedPostHandle = null;
            }
        }

        string BuildRequestBody()
        {
            // Selection data is binary-serialized and then base64-encoded, so it fits a string
            // value in the JSON map.
            var serializedSelectionData =
                Convert.ToBase64String(SerializationPlatform.Serialize(PvpModel.PlayerSelectionData));

            // Mode is lowercased, e.g. PvpMode.Casual becomes "casual"; the faction becomes a
            // single letter.
            var data = new Dictionary<string, string>
            {
                {PvPDataKey.SelectionData, serializedSelectionData},
                {PvPDataKey.FactionKey, GetFactionStringFromFactionType(PvpModel.PlayerSelectionData.Faction)},
                {PvPDataKey.Mode, PvpModel.Mode.ToString().ToLower()},
            };
            // Logging comes after the map is built, so a faction that throws stops the request
            // before anything is logged or posted.
            Logger.LogDebug("PVP", "Using PlayerSelectionData: " + PvpModel.PlayerSelectionData);
            Logger.LogDebug("PVP", "Using Mode: " + PvpModel.Mode);
            return JsonWraps.Serialize(data);
        }

        /// <summary>
        /// Plant maps to "P" and Zombie to "Z".
        /// </summary>
        public static string GetFactionStringFromFactionType(FactionType faction)
        {
            switch (faction)
            {
                case FactionType.Plant:
                    return "P";
                case FactionType.Zombie:
                    return "Z";
                default:
                    // Any other faction throws, which aborts the caller's body building before a
                    // post is made.
                    throw new Exception();
            }
        }
    }

    /// <summary>
    /// Execute does nothing; it fits where an IExecutable is required but no action should follow.
    /// </summary>
    public class NullPvpEnvelopExecutable : IExecutable
    {
        public void Execute()
        {
        }
    }

    /// <summary>
    /// Registers the PvP client types with the strange injector.
    /// </summary>
    public class PvpClientBinder
    {
        /// <summary>
        /// A ToSingleton binding shares one instance across injections. PvpPlayPoster needs this
        /// because its queue is filled through the game connector and drained by
        /// PvpPlayResponseExecutable. The executables and ServiceSubscription, bound with To alone,
        /// get a new instance per injection.
        /// </summary>
        public static void BindDependencies(IInjector injector)
        {
            injector.binder.Bind<PlayIdProvider>().ToSingleton();
            injector.binder.Bind<PlayIdTracker>().ToSingleton();
            injector.binder.Bind<BravoNor.Core.Utilities.ServiceSubscription>().To<BravoNor.Core.Utilities.ServiceSubscription>();
            injector.binder.Bind<PvpPlaySerializationUtil>().ToSingleton();
            injector.binder.Bind<PvpGameInitializer>().To<PvpGameInitializer>();
            injector.binder.Bind<PvPGameConnector>().To<PvPGameConnectorImpl>();
            injector.binder.Bind<PvpPlayPoster>().ToSingleton();
            injector.binder.Bind<PvpMessagePoller>().ToSingleton();
            injector.binder.Bind<PvpGameMessageFactory>().ToSingleton();
            injector.binder.Bind<PvpPlayResponseExecutable>().To<PvpPlayResponseExecutable>();
            injector.binder.Bind<PvpMessagesExecutable>().To<PvpMessagesExecutable>();
            injector.binder.Bind<PvpPlayExecutable>().To<PvpPlayExecutable>();    
        }

        /// <summary>
        /// Maps each core service interface to its Remote subclass, so every listed action is
        /// simulated locally and then sent to the server by RemotePlayService.
        /// </summary>
        public static void BindServices(IInjector injector)
        {
            // Bind service interface first...
          injector.binder.Bind<BravoNor.Core.Services.StartGameService>().To<RemoteStartGameService>().ToSingleton();

            injector.binder.Bind<BravoNor.Core.Services.PlayCardService>().To<RemotePlayCardService>().ToSingleton();
            injector.binder.Bind<BravoNor.Core.Services.EndTurnService>().To<RemoteEndTurnService>().ToSingleton();
            injector.binder.Bind<BravoNor.Core.Services.SelectTargetService>().To<RemoteSelectTargetService>().ToSingleton();
            injector.binder.Bind<BravoNor.Core.Services.EndSuperblockService>().To<RemoteEndSuperblockService>().ToSingleton();
            injector.binder.Bind<BravoNor.Core.Services.PlaySuperblockCardService>().To<RemotePlaySuperblockCardService>().ToSingleton();
            injector.binder.Bind<BravoNor.Core.Services.EndMulliganService>().To<RemoteEndMulliganService>().ToSingleton();
            injector.binder.Bind<BravoNor.Core.Services.MulliganService>().To<RemoteMulliganService>().ToSingleton();

            injector.binder.Bind<BravoNor.Core.Services.ConcedeService>().To<RemoteConcedeService>().ToSingleton();
            injector.binder.Bind<BravoNor.Core.Services.ForceEndTurnService>().To<RemoteForceEndTurnService>().ToSingleton();
        }
    }
}
