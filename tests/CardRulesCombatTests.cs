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

namespace BravoNor.Tests
{
    // The combat rules, reached by shipped cards (Start/Data/cards.json) in games set up by the start program.
    public class CardRulesCombatTests
    {
        private class Game
        {
            public readonly GameSetup Setup = GameSetup.Create(1);
            public readonly ConsoleGame Console;
            public readonly EntityModel Model;
            public readonly List<Entity> Lanes;
            public readonly Entity Plants, Zombies;

            public Game()
            {
                Console = new ConsoleGame(Setup, TextWriter.Null);
                Model = Setup.Get<EntityModel>();
                Setup.Start();
                while (Setup.Get<EffectCollection>().Peek() is MulliganPhaseBlockingEffect)
                {
                    Assert.Null(Console.Submit(PlayType.EndMulligan, Console.Pending(), -1, new int[0], 0));
                }
                Lanes = Setup.Get<PlayableLocationEntityFinder>().FindLaneEntitiesInCombatOrder();
                Plants = Model.GetEntityById(Setup.Get<PlayerEntityFinder>().FindFirstPlayerOfFaction(typeof(Plants)));
                Zombies = Model.GetEntityById(Setup.Get<PlayerEntityFinder>().FindFirstPlayerOfFaction(typeof(Zombies)));
            }

            private Entity New(int guid) => Setup.Get<CardEntityFactory>().CreateCardEntityWithDefaultOwner(guid);

            private int Owner(Entity card) => card.GetComponent<Owner>().OwnerId;

            public int Place(int guid, int lane)
            {
                Entity card = New(guid);
                Setup.Get<LaneModifier>().PlayCardInLane(card.Id, Lanes[lane].Id, Owner(card));
                return card.Id;
            }

            // Puts the card in its owner's hand, free, and plays it onto the target as its owner.
            public int Play(int guid, int target)
            {
                Entity card = New(guid);
                card.AddComponent<FreeSunCost>();
                Setup.Get<HandModifier>().AddCard(PlayerUtils.GetHandEntityFromPlayer(Model.GetEntityById(Owner(card)), Model), card);
                Assert.Null(Console.Submit(PlayType.PlayCard, Owner(card), card.Id, new[] { target }, 0));
                return card.Id;
            }

            // Ends this many phases: zombie main, plant main, surprise (then reveal and combat run).
            public void Pass(int phases)
            {
                for (int i = 0; i < phases; i++)
                {
                    Assert.Null(Console.Submit(PlayType.EndTurn, Console.Pending(), -1, new int[0], 0));
                }
            }

            public List<T> Records<T>() where T : BravoNor.Engine.Records.Record => Setup.Get<History>().Records.OfType<T>().ToList();

            public Entity this[int id] => Model.GetEntityById(id);

            public int Hp(int id) => this[id].GetComponent<Health>().CalculateHealth();

            public int Atk(int id) => Setup.Get<AttackCalculator>().CalculateAttack(this[id].GetComponent<Attack>());

            public List<int> Hand(Entity player) => PlayerUtils.GetHandFromPlayer(player, Model).CardIds;
        }

        [Fact]
        public void LaneCombatDealsDamageWithSplashStrikethroughArmorAndImmunity()
        {
            var g = new Game();
            int pea = g.Place(3003, 0), bush = g.Place(103, 1), knight = g.Place(3001, 2), pod = g.Place(3002, 3);
            int shambler = g.Place(201, 0), walker = g.Place(202, 1), brute = g.Place(203, 2);
            g.Place(201, 3);
            g.Pass(3);
            Assert.Equal(5, g.Records<LaneCombatStartRecord>().Count);
            Assert.Equal(new[] { 1, 1, 1, 2 }, new[] { g.Hp(pea), g.Hp(shambler), g.Hp(bush), g.Hp(brute) });
            Assert.True(g[walker].HasComponent<DiscardPileElement>());
            Assert.Equal(17, g.Hp(g.Zombies.Id));
            Assert.Equal(1, g.Hp(knight));
            Assert.Equal(2, g.Hp(pod));
            Assert.Contains(g.Records<DamageRecord>(), r => r.TargetId == pod && r.DamageAmount == 0);
        }

        [Fact]
        public void DeadlyKillsFrenzyAttacksAgainAndAfterlifeReturnsToHand()
        {
            var g = new Game();
            int wall = g.Place(102, 0), spitter = g.Place(101, 1), phoenix = g.Place(3012, 2);
            g.Place(3021, 0);
            int gnome = g.Place(3022, 1);
            g.Place(201, 2);
            g.Pass(3);
            Assert.Single(g.Records<DeadlyDamageRecord>());
            Assert.True(g[wall].HasComponent<DiscardPileElement>());
            Assert.True(g[spitter].HasComponent<DiscardPileElement>());
            Assert.Equal(18, g.Hp(g.Plants.Id));
            Assert.False(g[gnome].GetComponent<LaneCombatHistory>().KilledACard);
            Assert.Contains(phoenix, g.Hand(g.Plants));
            Assert.False(g[phoenix].HasComponent<LaneElement>() || g[phoenix].HasComponent<Afterlife>());
        }

        [Fact]
        public void SlowedFighterSkipsItsAttackAndIsUnslowed()
        {
            var g = new Game();
            int shambler = g.Place(201, 0);
            g.Pass(1);
            g.Play(3008, shambler);
            Assert.True(g[shambler].HasComponent<Slowed>());
            Assert.Single(g.Records<SlowRecord>());
            g.Pass(2);
            Assert.Single(g.Records<UnslowRecord>());
            Assert.False(g[shambler].HasComponent<Slowed>());
            Assert.Equal(20, g.Hp(g.Plants.Id));
        }

        [Fact]
        public void RedirectorTakesTheDamageMeantForItsHero()
        {
            var g = new Game();
            int decoy = g.Place(3004, 0);
            g.Place(201, 1);
            g.Pass(3);
            Assert.Single(g.Records<RedirectAbilityStartRecord>());
            Assert.Contains(g.Records<DamageRecord>(), r => r.TargetId == g.Plants.Id && r.DamageAmount == 0);
            Assert.Equal(20, g.Hp(g.Plants.Id));
            Assert.Equal(3, g.Hp(decoy));
        }

        [Fact]
        public void MinHealthKeepsTheHeroAtOneWhileItsSourceIsInALane()
        {
            var g = new Game();
            g.Plants.GetComponent<Health>().CurrentDamage = 18;
            g.Place(203, 0);
            int guardian = g.Place(3005, 1);
            g.Place(3021, 1);
            g.Pass(3);
            Assert.Equal(new[] { guardian }, g.Records<MinHealthBlockRecord>().Single().BlockerIds);
            Assert.Equal(1, g.Hp(g.Plants.Id));
            Assert.False(g.Records<DamageRecord>().Single(r => r.TargetId == g.Plants.Id).WillKillHero);
            Assert.False(g.Console.IsOver);
            Assert.True(g[guardian].HasComponent<DiscardPileElement>());
            Assert.False(g.Plants.GetComponent<MinHealth>()?.IsActive() ?? false);
            Assert.False(g[guardian].HasComponent<MinHealthSource>());
        }

        [Fact]
        public void TruestrikeIsNotSuperblockedAndLethalDamageLosesTheGame()
        {
            var g = new Game();
            g.Zombies.GetComponent<Health>().CurrentDamage = 18;
            g.Zombies.GetComponent<SuperBlocker>().MeterValue = 2;
            g.Place(3013, 0);
            g.Pass(3);
            Assert.Empty(g.Records<BlockRecord>());
            Assert.True(g.Records<DamageRecord>().Single(r => r.TargetId == g.Zombies.Id).WillKillHero);
            Assert.Equal(g.Zombies.Id, g.Records<LoseRecord>().First().TargetId);
            Assert.True(g.Console.IsOver);
        }

        [Fact]
        public void BuffsLastUntilTheirSourceLeavesOrTheTurnEnds()
        {
            var g = new Game();
            g.Place(3006, 0);
            g.Place(201, 0);
            int spitter = g.Place(101, 1);
            g.Pass(1);
            g.Play(3007, spitter);
            Assert.Equal(5, g.Atk(spitter));
            Assert.Equal(new[] { EffectDuration.Permanent, EffectDuration.EndOfTurn }, g.Records<BuffRecord>().Select(r => r.BuffDuration));
            g.Pass(2);
            Assert.Equal(new[] { -1, -2 }, g.Records<AttackBuffExpirationRecord>().Where(r => r.EntityId == spitter).Select(r => r.AttackDelta));
            Assert.Equal(2, g.Atk(spitter));
            Assert.Equal(16, g.Hp(g.Zombies.Id));
        }

        [Fact]
        public void HealRestoresOnlyTheDamageTaken()
        {
            var g = new Game();
            g.Place(201, 0);
            g.Pass(4);
            Assert.Equal(19, g.Hp(g.Plants.Id));
            g.Play(3009, g.Plants.Id);
            Assert.Equal(1, g.Records<HealRecord>().Single().HealAmount);
            Assert.Equal(20, g.Hp(g.Plants.Id));
        }

        [Fact]
        public void ExtraAttackAndAttackInLaneStrikeOutsideCombat()
        {
            var g = new Game();
            int spitter = g.Place(101, 0), shambler = g.Place(201, 1);
            g.Pass(1);
            g.Play(3010, spitter);
            Assert.Equal(18, g.Hp(g.Zombies.Id));
            g.Play(3011, g.Lanes[1].Id);
            Assert.True(g[shambler].HasComponent<DiscardPileElement>());
            Assert.Equal(18, g.Hp(g.Zombies.Id));
        }

        [Fact]
        public void GravestonesAreShuffledThenRevealed()
        {
            var g = new Game();
            int shambler = g.Place(201, 1);
            int crawler = g.Play(3023, g.Lanes[0].Id);
            Assert.True(g[crawler].HasComponent<FaceDown>());
            g.Play(3024, shambler);
            Assert.Single(g.Records<TurnIntoGravestoneRecord>());
            Assert.Equal(new[] { crawler, shambler }.OrderBy(i => i), g.Records<ShuffleGravestoneRecord>().Select(r => r.TargetId).OrderBy(i => i));
            Assert.Equal(new[] { g.Lanes[0].Id, g.Lanes[1].Id }.OrderBy(i => i), new[] { crawler, shambler }.Select(c => g[c].GetComponent<LaneElement>().LaneIds[0]).OrderBy(i => i));
            g.Pass(2);
            Assert.Equal(2, g.Records<RevealRecord>().Count);
            Assert.False(g[crawler].HasComponent<FaceDown>() || g[shambler].HasComponent<FaceDown>());
        }
    }
}
