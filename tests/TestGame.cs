using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Start;
using Xunit;

namespace BravoNor.Tests
{
    // A game of the start program set up from its shipped data (Start/Data) and started, played through its
    // ConsoleGame (whose output goes to Out), with the look-ups and moves the game tests share.
    internal class TestGame
    {
        public readonly GameSetup Setup;
        public readonly ConsoleGame Console;
        public readonly StringWriter Out = new StringWriter();

        public TestGame(ulong seed = 1, string nodeId = GameSetup.NodeId)
        {
            Setup = GameSetup.Create(seed, null, nodeId);
            Console = new ConsoleGame(Setup, Out);
            Setup.Start();
        }

        public T Get<T>() => Setup.Get<T>();
        public EntityModel Model => Get<EntityModel>();
        public GameStateUtils State => Get<GameStateUtils>();
        public Effect Front => Get<EffectCollection>().Peek();
        // The node's PlayerConfig: the local player plays the Plants, the AI the Zombies.
        public int Local => Setup.GameModel.LocalPlayerId;
        public int Opponent => Setup.GameModel.OpponentPlayerId;
        public Entity E(int id) => Model.GetEntityById(id);
        public int Guid(int id) => E(id).GetComponent<Card>().Guid;
        public int Hp(int id) => E(id).GetComponent<Health>().CalculateHealth();
        public int Atk(int id) => Get<AttackCalculator>().CalculateAttack(E(id).GetComponent<Attack>());
        public int Cost(int card) => Get<SunCostCalculator>().CalculateSunCost(E(card).GetComponent<SunCost>());
        public int Sun(int player) => Get<SunCountCalculator>().GetAvailableSun(E(player).GetComponent<SunCounter>());
        public List<int> Hand(int player) => PlayerUtils.GetHandFromPlayer(E(player), Model).CardIds;
        public List<int> DiscardPile(int player) => PlayerUtils.GetDiscardPileFromPlayer(E(player), Model).CardIds;
        public List<Entity> Lanes => Get<PlayableLocationEntityFinder>().FindLaneEntitiesInCombatOrder();
        public int Lane(int index) => Lanes[index].Id;
        public int OneTimeEffectZone => Get<PlayableLocationEntityFinder>().FindOneTimeEffectZoneEntity().Id;
        public int LaneOf(int id) => E(id).GetComponent<LaneElement>().LaneIds[0];
        public List<int> Fighters(int lane, int player) => Lanes[lane].GetComponent<Lane>().GetFightersForPlayer(player) ?? new List<int>();
        public List<T> Records<T>() where T : BravoNor.Engine.Records.Record => Get<History>().Records.OfType<T>().ToList();

        // A command as the local player types it, then the AI's decisions; Out holds what this command printed.
        public bool Do(string command)
        {
            Out.GetStringBuilder().Clear();
            bool done = Console.Execute(command);
            Console.RunAi();
            return done;
        }

        // A play made for the player; the refusal's reason, or null.
        public string Submit(PlayType type, int player, int card = -1, params int[] targets)
        {
            return Console.Submit(type, player, card, targets, 0);
        }

        // A shipped card made by the game's factory, put in its owner's hand, or in a lane (index >= 0).
        public int Add(int guid, int lane = -1)
        {
            Entity card = Get<CardEntityFactory>().CreateCardEntityWithDefaultOwner(guid);
            int owner = card.GetComponent<Owner>().OwnerId;
            if (lane < 0)
            {
                Get<HandModifier>().AddCard(PlayerUtils.GetHandEntityFromPlayer(E(owner), Model), card);
            }
            else
            {
                Get<LaneModifier>().PlayCardInLane(card.Id, Lane(lane), owner);
            }
            return card.Id;
        }

        // A shipped card put in its owner's hand free (as a superblock card is) and played by its owner onto the target.
        public int PlayFree(int guid, int target)
        {
            Entity card = Get<CardEntityFactory>().CreateCardEntityWithDefaultOwner(guid);
            int owner = card.GetComponent<Owner>().OwnerId;
            card.AddComponent<FreeSunCost>();
            Get<HandModifier>().AddCard(PlayerUtils.GetHandEntityFromPlayer(E(owner), Model), card);
            Assert.Null(Submit(PlayType.PlayCard, owner, card.Id, target));
            return card.Id;
        }

        // A game in which the AI has taken its decisions until the local player's move.
        public static TestGame AtLocalMove(ulong seed = 1, string nodeId = GameSetup.NodeId)
        {
            var game = new TestGame(seed, nodeId);
            game.Console.RunAi();
            return game;
        }

        // A game in which the AI plays both sides.
        public static TestGame AiVsAi(ulong seed)
        {
            var game = new TestGame(seed);
            game.Console.AiPlaysBoth = true;
            return game;
        }

        // The AI plays both sides until the wanted point, in each seed below 40 that reaches it.
        public static IEnumerable<TestGame> Reaching(Func<TestGame, bool> point)
        {
            for (ulong seed = 1; seed < 40; seed++)
            {
                TestGame game = AiVsAi(seed);
                while (!game.Console.IsOver && !point(game) && game.Console.AiStep())
                {
                }
                if (!game.Console.IsOver && point(game))
                {
                    yield return game;
                }
            }
        }

        // A game whose players have each ended the mulligan phase, the Zombies first.
        public static TestGame AfterMulligans()
        {
            var game = new TestGame();
            while (game.Front is MulliganPhaseBlockingEffect)
            {
                Assert.Null(game.Submit(PlayType.EndMulligan, game.Console.Pending()));
            }
            return game;
        }

        // Ends this many phases: zombie main, plant main, surprise (then reveal and combat run).
        public void Pass(int phases)
        {
            for (int i = 0; i < phases; i++)
            {
                Assert.Null(Submit(PlayType.EndTurn, Console.Pending()));
            }
        }

        // Each waiting player ends its phase (or keeps its superblock card) until a T waits (for the player, if given).
        public void EndPhasesUntil<T>(int player = -1) where T : Effect
        {
            do
            {
                Assert.Null(Submit(Front is SuperblockPhaseBlockingEffect ? PlayType.EndSuperblock : PlayType.EndTurn, Console.Pending()));
            }
            while (!(Front is T) || (player != -1 && Console.Pending() != player));
        }
    }
}
