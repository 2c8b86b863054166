/*
 * Assembles a game on a StrangeIoC injector. Bind loads the card database, then binds the AI
 * tuning, the game's systems (seeded when a seed is given), serializers, the node's turn
 * structure, the DataStore services and a local initializer, and finally resolves the shared
 * GameModel. Create runs Bind and initialises a game from the node, recording which player id is
 * local. Start then processes the StartGame play. PvpGame uses Bind alone and lets the server
 * supply the game.
 */
using System;
using System.IO;
using BravoNor.Core;
using BravoNor.Core.AI;
using BravoNor.Core.Application;
using BravoNor.Core.Data;
using BravoNor.Core.Serialization;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Performance;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;

namespace BravoNor.Start
{
    // The client's part of starting a game: the injector, the card database, the game's bindings,
    // the data services and the AI's, then a game initialised from a node.
    public class GameSetup
    {
        /// <summary>
        /// The node used when none is named.
        /// </summary>
        public const string NodeId = "tutorial";

        public IInjector Injector;
        public GameModel GameModel;

        public static string DataDir
        {
            // Data is looked for next to the built program, not in the working directory.
            get { return Path.Combine(AppContext.BaseDirectory, "Data"); }
        }

        // Builds the injector with the game's bindings, the data services and the AI's; no game yet.
        public static GameSetup Bind(ulong? seed, string dataDir = null, string nodeId = NodeId)
        {
            dataDir = dataDir ?? DataDir;
            IInjector injector = new CrossContextInjectionBinder().injector;
            IInjectionBinder binder = injector.binder;
            var cards = new CardDataMapper();
            // Cards are loaded first because the bindings below take this mapper as their
            // CardDataProvider.
            new CardDataLoaderAndMapper(new JsonWrapper(), cards).LoadAndMapAllCards(File.ReadAllText(Path.Combine(dataDir, "cards.json")));
            var tuning = new AiTuning();
            binder.Bind<AiConfigurationFactory>().ToValue(tuning);
            binder.Bind<AiGameStateScoringValues>().ToValue(tuning);
            binder.Bind<PerfTracker>().ToSingleton();
            binder.Bind<AiRngProvider>().To<NonAdvancingSeedProvider>().ToSingleton();
            var external = new ExternalBindings { CardDataProvider = cards };
            // With a seed, the game's systems are bound with that RNG seed; without one, the
            // default bindings are used.
            if (seed.HasValue)
            {
                GameBinder.AddConfiguredBindings(injector, external, new SystemBindingConfig { RngSeed = seed.Value });
            }
            else
            {
                GameBinder.AddBindings(injector, external);
            }
            SerializationBinder.BindSerializers(injector);
            binder.Bind<CardGuidFinder>().ToSingleton();
            var data = new DataStore(dataDir);
            // The node is read here because its flags choose the turn structure and the difficulty
            // service bound below.
            NodeConfig node = data.GetNode(nodeId);
            GameBinder.AddTurnStructure(injector, node.DisableSurprisePhase);
            binder.Bind<NodeDataService>().ToValue(data);
            binder.Bind<DeckDataService>().ToValue(data);
            binder.Bind<HeroDataService>().ToValue(data);
            binder.Bind<PlayerDataService>().ToValue(data);
            if (node.DisableDynamicDifficulty)
            {
                binder.Bind<DynamicDifficultyService>().To<NullDynamicDifficultyService>().ToSingleton();
            }
            else
            {
                binder.Bind<DynamicDifficultyService>().To<PveDynamicDifficultyService>().ToSingleton();
            }
            // A singleton, so the GameModel returned below is the one every injected class
            // receives.
            binder.Bind<GameModel>().ToSingleton();
            binder.Bind<GameInitializerService>().To<LocalGameInitializerService>().ToSingleton();
            // The AI's executors inject the services without a name: local ones, with no visual elements.
            AiBinder.AddHeadlessBindings(injector);
            return new GameSetup { Injector = injector, GameModel = binder.GetInstance<GameModel>() };
        }

        // Bind, then a game initialised from the node: the local player takes its PlayerConfig, the AI the other.
        public static GameSetup Create(ulong? seed, string dataDir = null, string nodeId = NodeId)
        {
            GameSetup setup = Bind(seed, dataDir, nodeId);
            var initializer = setup.Get<GameInitializerService>();
            // The first reported player entity is taken as the opponent and the second as the
            // local player.
            initializer.OnSuccess = result =>
            {
                setup.GameModel.OpponentPlayerId = result.PlayerIds[0].EntityId;
                setup.GameModel.LocalPlayerId = result.PlayerIds[1].EntityId;
            };
            initializer.InitializeGame(new PlayerSelectionData { PlayerId = "local" }, new PlayerSelectionData { PlayerId = "opponent" }, nodeId);
            return setup;
        }

        public T Get<T>()
        {
            // Resolves from the injector on each call; the binding decides whether the instance is
            // shared.
            return Injector.binder.GetInstance<T>();
        }

        public void Start()
        {
            // Starting is processed as a play: an empty StartGame play through its service, after
            // which the state is set to Playing.
            Play play = Get<PlayBuilder>().BuildEmpty();
            play.Type = PlayType.StartGame;
            Get<ServiceFactory>().GetService(play.Type).Process(play);
            GameModel.GameState = GameState.Playing;
        }
    }
}
