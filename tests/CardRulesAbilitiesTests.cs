using System.Collections.Generic;
using System.IO;
using System.Linq;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using BravoNor.Start;
using Xunit;
using Record = BravoNor.Engine.Records.Record;

namespace BravoNor.Tests
{
    // The ability systems (sun, costs, block meter, granted, triggered and continuous abilities) reached by shipped cards.
    public class CardRulesAbilitiesTests
    {
        private class Game
        {
            public GameSetup Setup = GameSetup.Create(1);
            public ConsoleGame Console;
            public int Plants => Setup.GameModel.LocalPlayerId;
            public int Zombies => Setup.GameModel.OpponentPlayerId;
            public Effect Front => Setup.Get<EffectCollection>().Peek();
            public IList<Record> Records => Setup.Get<History>().Records;

            public Game()
            {
                Console = new ConsoleGame(Setup, new StringWriter());
                Setup.Start();
                Assert.Null(Do(Zombies, PlayType.EndMulligan));
                Assert.Null(Do(Plants, PlayType.EndMulligan));
            }

            public Entity E(int id) => Setup.Get<EntityModel>().GetEntityById(id);
            public int Lane(int index) => Setup.Get<PlayableLocationEntityFinder>().FindLaneEntitiesInCombatOrder()[index].Id;
            public int Sun(int player) => Setup.Get<SunCountCalculator>().GetAvailableSun(E(player).GetComponent<SunCounter>());
            public int Cost(int card) => Setup.Get<SunCostCalculator>().CalculateSunCost(E(card).GetComponent<SunCost>());

            // A shipped card put into its faction's hand, or into a lane (index >= 0).
            public int Add(int guid, int lane = -1)
            {
                Entity card = Setup.Get<CardEntityFactory>().CreateCardEntityWithDefaultOwner(guid);
                int player = card.HasComponent<Plants>() ? Plants : Zombies;
                if (lane < 0)
                {
                    Setup.Get<HandModifier>().AddCard(PlayerUtils.GetHandEntityFromPlayer(E(player), Setup.Get<EntityModel>()), card);
                }
                else
                {
                    Setup.Get<LaneModifier>().PlayCardInLane(card.Id, Lane(lane), player);
                }
                return card.Id;
            }

            public string Do(int player, PlayType type, int card = -1, params int[] targets)
            {
                return Console.Submit(type, player, card, targets, 0);
            }

            // Each waiting player ends its phase (or keeps its superblock card) until a T waits (for the player, if given).
            public void EndPhasesUntil<T>(int player = -1) where T : Effect
            {
                do
                {
                    Assert.Null(Do(Console.Pending(), Front is SuperblockPhaseBlockingEffect ? PlayType.EndSuperblock : PlayType.EndTurn));
                }
                while (!(Front is T) || (player != -1 && Console.Pending() != player));
            }

            public int Count<T>(int target = -2) where T : Record => Records.OfType<T>().Count(r => target == -2 || r.TargetId == target);
        }

        [Fact]
        public void OnPlayAbilityGainsSunAndChargesTheMeterAndIsMarkedTriggered()
        {
            var game = new Game();
            game.EndPhasesUntil<MainPhaseBlockingEffect>();
            int sprout = game.Add(5001);
            Assert.Null(game.Do(game.Plants, PlayType.PlayCard, sprout, game.Lane(1)));
            Assert.Contains(sprout, game.E(game.Lane(1)).GetComponent<Lane>().GetFightersForPlayer(game.Plants));
            Assert.Equal(1, game.Records.OfType<SunCostDeductedRecord>().Last().SunAmountDeducted);
            Assert.Equal(1, game.Sun(game.Plants));
            Assert.Equal(1, game.Records.OfType<GainSunRecord>().Single(r => r.SourceId == sprout).AvailableSun);
            Assert.Equal(1, game.E(game.Plants).GetComponent<SuperBlocker>().MeterValue);
            Assert.Equal(1, game.Records.OfType<ChargeBlockMeterRecord>().Single().BlockMeterValue);
            Assert.Equal(1, game.Count<TriggeredAbilityStartRecord>());
            Entity ability = game.E(game.E(sprout).GetComponent<EffectEntities>().EntityIds[0]);
            Assert.True(ability.HasComponent<TriggeredThisTurn>() && ability.HasComponent<TriggeredThisGame>() && !ability.HasComponent<Triggered>());
            game.EndPhasesUntil<MainPhaseBlockingEffect>(game.Plants);
            Assert.Equal(2, game.Sun(game.Plants));
            Assert.False(ability.HasComponent<TriggeredThisTurn>());
            Assert.True(ability.HasComponent<TriggeredThisGame>());
        }

        [Fact]
        public void ContinuousAbilitiesHoldWhileTheirSourceIsInALaneAndGrantsEndWithTheTurn()
        {
            var game = new Game();
            game.Add(201, 0);
            int fern = game.Add(5002, 0);
            int wall = game.Add(102, 1);
            int blessing = game.Add(5003);
            int snapper = game.Add(105);
            game.EndPhasesUntil<MainPhaseBlockingEffect>();
            Assert.Equal(0, game.Cost(blessing));
            Assert.Equal(3, game.Cost(snapper));
            Assert.True(game.E(wall).HasComponent<Truestrike>());
            Assert.False(game.E(fern).HasComponent<Truestrike>());
            Assert.Null(game.Do(game.Plants, PlayType.PlayCard, blessing, wall));
            Assert.Equal(0, game.Records.OfType<SunCostDeductedRecord>().Last().SunAmountDeducted);
            Assert.Equal(1, game.Cost(blessing));
            Assert.True(game.E(wall).HasComponent<Deadly>());
            Assert.Equal(2, game.Count<AbilityGrantedRecord>());
            game.EndPhasesUntil<MainPhaseBlockingEffect>();
            Assert.Equal(4, game.Cost(snapper));
            Assert.False(game.E(wall).HasComponent<Deadly>() || game.E(wall).HasComponent<Truestrike>());
            Assert.Equal(2, game.Count<AbilityRemovedRecord>());
            Assert.Equal(2, game.Records.OfType<ModifySunCostRecord>().Count(r => r.TargetId == snapper));
        }

        [Fact]
        public void MultipliedDamageCountsTheQueryAndZeroIsCancelled()
        {
            var game = new Game();
            int brute = game.Add(203, 2);
            game.EndPhasesUntil<MainPhaseBlockingEffect>();
            Assert.Null(game.Do(game.Plants, PlayType.PlayCard, game.Add(5004), brute));
            Assert.Equal(0, game.Count<DamageRecord>(brute));
            game.Add(102, 0);
            game.Add(102, 1);
            game.EndPhasesUntil<MainPhaseBlockingEffect>(game.Plants);
            Assert.Null(game.Do(game.Plants, PlayType.PlayCard, game.Add(5004), brute));
            Assert.Equal(2, game.Records.OfType<DamageRecord>().Single(r => r.TargetId == brute).DamageAmount);
            Assert.Equal(2, game.E(brute).GetComponent<Health>().CalculateHealth());
        }

        [Fact]
        public void DamageAndCombatEndTriggersFireFromFightersInLanes()
        {
            var game = new Game();
            game.Add(201, 0);
            int hide = game.Add(5006, 0);
            int bud = game.Add(5007, 1);
            game.EndPhasesUntil<MainPhaseBlockingEffect>(game.Plants);
            Assert.Equal(0, game.E(game.Plants).GetComponent<SuperBlocker>().MeterValue);
            game.EndPhasesUntil<MainPhaseBlockingEffect>();
            Assert.Equal(new[] { hide, bud }, game.Records.OfType<ChargeBlockMeterRecord>().Select(r => r.SourceId));
            Assert.Equal(2, game.E(game.Plants).GetComponent<SuperBlocker>().MeterValue);
            Assert.Equal(3, game.E(hide).GetComponent<Health>().CalculateHealth());
        }

        [Fact]
        public void SurpriseTriggerLetsTheZombiesPlayOneFighterInTheSurprisePhase()
        {
            var game = new Game();
            game.Add(5005, 3);
            int shambler = game.Add(201);
            game.EndPhasesUntil<SurprisePhaseBlockingEffect>();
            Assert.True(game.E(game.Zombies).HasComponent<CanPlayFighterInSurprisePhase>());
            Assert.Null(game.Do(game.Zombies, PlayType.PlayCard, shambler, game.Lane(2)));
            Assert.Contains(shambler, game.E(game.Lane(2)).GetComponent<Lane>().GetFightersForPlayer(game.Zombies));
            Assert.False(game.E(game.Zombies).HasComponent<CanPlayFighterInSurprisePhase>());
        }
    }
}
