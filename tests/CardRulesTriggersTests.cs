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
    // The triggers of the trigger table reached by the shipped fighters 7001-7012, each of which gains its side one sun
    // (Seed Counter once a turn).
    public class CardRulesTriggersTests
    {
        private readonly GameSetup Setup = GameSetup.Create(1);
        private readonly ConsoleGame Console;
        private int Plants => Setup.GameModel.LocalPlayerId;
        private int Zombies => Setup.GameModel.OpponentPlayerId;
        private EntityModel Model => Setup.Get<EntityModel>();
        private IEnumerable<GainSunRecord> Gains => Setup.Get<History>().Records.OfType<GainSunRecord>();

        public CardRulesTriggersTests()
        {
            Console = new ConsoleGame(Setup, new StringWriter());
            Setup.Start();
            Assert.Null(Console.Submit(PlayType.EndMulligan, Zombies, -1, new int[0], 0));
            Assert.Null(Console.Submit(PlayType.EndMulligan, Plants, -1, new int[0], 0));
        }

        private int Lane(int index) => Setup.Get<PlayableLocationEntityFinder>().FindLaneEntitiesInCombatOrder()[index].Id;
        private int Sun(int player) => Setup.Get<SunCountCalculator>().GetAvailableSun(Model.GetEntityById(player).GetComponent<SunCounter>());
        private bool InPile(int card, int player) => Model.GetEntityById(Model.GetEntityById(player).GetComponent<DiscardPileAssociation>().DiscardPileId).GetComponent<DiscardPile>().CardIds.Contains(card);

        private int Add(int guid, int lane)
        {
            Entity card = Setup.Get<CardEntityFactory>().CreateCardEntityWithDefaultOwner(guid);
            Setup.Get<LaneModifier>().PlayCardInLane(card.Id, Lane(lane), card.GetComponent<Owner>().OwnerId);
            return card.Id;
        }

        // A shipped card played free (as a superblock card is) from its side's hand onto a target.
        private int Play(int guid, int target)
        {
            Entity card = Setup.Get<CardEntityFactory>().CreateCardEntityWithDefaultOwner(guid);
            int player = card.GetComponent<Owner>().OwnerId;
            card.AddComponent<FreeSunCost>();
            Setup.Get<HandModifier>().AddCard(PlayerUtils.GetHandEntityFromPlayer(Model.GetEntityById(player), Model), card);
            Assert.Null(Console.Submit(PlayType.PlayCard, player, card.Id, new[] { target }, 0));
            return card.Id;
        }

        private void EndPhasesUntilMainPhaseOf(int player)
        {
            do
            {
                Assert.Null(Console.Submit(PlayType.EndTurn, Console.Pending(), -1, new int[0], 0));
            }
            while (!(Setup.Get<EffectCollection>().Peek() is MainPhaseBlockingEffect) || Console.Pending() != player);
        }

        [Fact]
        public void TricksFireTheHealBuffExtraAttackMoveSlowAndDestroyTriggersOfTheirTargets()
        {
            int moss = Add(7001, 0), sap = Add(7002, 1), reed = Add(7005, 2), lily = Add(7010, 4);
            int frost = Add(7003, 0), ghoul = Add(7004, 1);
            EndPhasesUntilMainPhaseOf(Plants);
            int plantSun = Sun(Plants), zombieSun = Sun(Zombies);
            Play(3009, moss);
            Play(3007, sap);
            Play(3010, reed);
            Play(4006, lily);
            Play(3008, frost);
            Play(4008, ghoul);
            Assert.Equal(new[] { moss, sap, reed, lily, frost, ghoul }, Gains.Select(r => r.SourceId));
            Assert.Equal(plantSun + 4, Sun(Plants));
            Assert.Equal(zombieSun + 2, Sun(Zombies));
            Assert.Contains(lily, Model.GetEntityById(Lane(3)).GetComponent<Lane>().GetFightersForPlayer(Plants));
            Assert.True(InPile(ghoul, Zombies));
        }

        [Fact]
        public void CreatedAndTransformedFightersFireTheirPlayTriggers()
        {
            int spitter = Add(101, 1);
            EndPhasesUntilMainPhaseOf(Plants);
            int sun = Sun(Plants);
            Play(7014, Lane(2));
            Play(7015, spitter);
            int created = Model.GetEntityById(Lane(2)).GetComponent<Lane>().GetFightersForPlayer(Plants).Single();
            Assert.Equal(new[] { 7013, 7013 }, new[] { created, spitter }.Select(id => Model.GetEntityById(id).GetComponent<Card>().Guid));
            Assert.Equal(new[] { created, spitter }, Gains.Select(r => r.SourceId));
            Assert.Equal(sun + 2, Sun(Plants));
        }

        [Fact]
        public void TheTurnFiresTheRevealCombatStartLaneCombatDiscardAndDrawTriggers()
        {
            int drummer = Add(7007, 0), sentry = Add(7009, 2), counter = Add(7006, 0), bell = Add(7008, 1), flower = Add(7011, 3);
            int grave = Play(7012, Lane(3));
            Assert.True(Model.GetEntityById(grave).HasComponent<FaceDown>());
            EndPhasesUntilMainPhaseOf(Zombies);
            Assert.Equal(new[] { grave, sentry, drummer, bell, flower, counter }, Gains.Select(r => r.SourceId));
            Assert.Equal(new[] { 2, 3, 4, 2, 3, 3 }, Gains.Select(r => r.AvailableSun)); // turn 1's gains end with the turn
            Assert.True(InPile(grave, Zombies));
            Assert.Equal(3, Sun(Plants));
        }

        [Fact]
        public void TheOncePerTurnDrawTriggerFiresForOneDrawATurn()
        {
            int counter = Add(7006, 0);
            EndPhasesUntilMainPhaseOf(Plants);
            int zone = Setup.Get<PlayableLocationEntityFinder>().FindOneTimeEffectZoneEntity().Id;
            Play(4001, zone);
            Play(4001, zone);
            Assert.Single(Gains, r => r.SourceId == counter);
            EndPhasesUntilMainPhaseOf(Plants);
            Assert.Equal(2, Gains.Count(r => r.SourceId == counter));
        }
    }
}
