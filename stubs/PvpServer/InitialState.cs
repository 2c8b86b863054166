// Part of the stand-in PvP server (see PvpServer.cs): the initial state for initGame, the start program's set-up
// with the seed, its node's game initialised for the two players' selections (the plant player in the node's
// player seat), as base64 protobuf.
using System;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Matchmaking;
using BravoNor.Start;

namespace PvpServerStandIn
{
    public static class InitialState
    {
        private static readonly ModelSerializationPlatform Serializer = new ModelSerializationPlatform(new BitSmasher());

        public static string[] Build(string plantSelection, string zombieSelection, ulong seed)
        {
            GameSetup setup = GameSetup.Bind(seed);
            setup.Get<GameInitializerService>().InitializeGame(Read(plantSelection), Read(zombieSelection), GameSetup.NodeId);
            var rng = new RngSeedData { Seed = seed, Calls = setup.Get<MtRandom>().GetCallCount() };
            return new[] { Encode(setup.Get<EntityModel>()), Encode(rng) };
        }

        private static PlayerSelectionData Read(string selection)
        {
            return Serializer.Deserialize(Convert.FromBase64String(selection), new PlayerSelectionData());
        }

        private static string Encode(object data)
        {
            return Convert.ToBase64String(Serializer.Serialize(data));
        }
    }
}
