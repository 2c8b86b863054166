/*
 * Checks that cards reach the triggers of their targets, or of the turn's own steps, by counting
 * the sun gains those fighters make. xUnit builds a new class instance for each test, so each test
 * starts from its own fresh game held in the field. Gains reads the gain records back from that
 * game's history in the order they were made.
 */
using System.Collections.Generic;
using System.Linq;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using Xunit;

namespace BravoNor.Tests
{
    // The triggers of the trigger table reached by the shipped fighters 7001-7012, each of which gains its side one sun
    // (Seed Counter once a turn).
    public class CardRulesTriggersTests
    {
        private readonly TestGame game = TestGame.AfterMulligans();

        private IEnumerable<GainSunRecord> Gains => game.Records<GainSunRecord>();

        [Fact]
        public void TricksFireTheHealBuffExtraAttackMoveSlowAndDestroyTriggersOfTheirTargets()
        {
            // Six trigger fighters are split between the two sides, and each trick below is aimed
            // at one of them.
            int moss = game.Add(7001, 0), sap = game.Add(7002, 1), reed = game.Add(7005, 2), lily = game.Add(7010, 4);
            int frost = game.Add(7003, 0), ghoul = game.Add(7004, 1);
            game.EndPhasesUntil<MainPhaseBlockingEffect>(game.Local);
            int plantSun = game.Sun(game.Local), zombieSun = game.Sun(game.Opponent);
            game.PlayFree(3009, moss);
            game.PlayFree(3007, sap);
            game.PlayFree(3010, reed);
            game.PlayFree(4006, lily);
            game.PlayFree(3008, frost);
            game.PlayFree(4008, ghoul);
            // Each trick fires its target's trigger once, in play order.
            Assert.Equal(new[] { moss, sap, reed, lily, frost, ghoul }, Gains.Select(r => r.SourceId));
            // Four targets are local and two are the opponent's, hence +4 and +2.
            Assert.Equal(plantSun + 4, game.Sun(game.Local));
            Assert.Equal(zombieSun + 2, game.Sun(game.Opponent));
            // The moved fighter now stands in lane 3, and the destroyed one sits in the opponent's
            // discard pile.
            Assert.Contains(lily, game.Fighters(3, game.Local));
            Assert.Contains(ghoul, game.DiscardPile(game.Opponent));
        }

        [Fact]
        public void CreatedAndTransformedFightersFireTheirPlayTriggers()
        {
            int spitter = game.Add(101, 1);
            game.EndPhasesUntil<MainPhaseBlockingEffect>(game.Local);
            int sun = game.Sun(game.Local);
            game.PlayFree(7014, game.Lane(2));
            game.PlayFree(7015, spitter);
            // The fighter created in lane 2 is the only local one there. The transformed spitter
            // keeps its id but now has guid 7013, the same as the created one.
            int created = game.Fighters(2, game.Local).Single();
            Assert.Equal(new[] { 7013, 7013 }, new[] { created, spitter }.Select(game.Guid));
            Assert.Equal(new[] { created, spitter }, Gains.Select(r => r.SourceId));
            Assert.Equal(sun + 2, game.Sun(game.Local));
        }

        [Fact]
        public void TheTurnFiresTheRevealCombatStartLaneCombatDiscardAndDrawTriggers()
        {
            int drummer = game.Add(7007, 0), sentry = game.Add(7009, 2), counter = game.Add(7006, 0), bell = game.Add(7008, 1), flower = game.Add(7011, 3);
            int grave = game.PlayFree(7012, game.Lane(3));
            Assert.True(game.E(grave).HasComponent<FaceDown>());
            game.EndPhasesUntil<MainPhaseBlockingEffect>(game.Opponent);
            // Moving on to the opponent's main phase fires the gains in this order, the face-down
            // card first.
            Assert.Equal(new[] { grave, sentry, drummer, bell, flower, counter }, Gains.Select(r => r.SourceId));
            Assert.Equal(new[] { 2, 3, 4, 2, 3, 3 }, Gains.Select(r => r.AvailableSun)); // turn 1's gains end with the turn
            Assert.Contains(grave, game.DiscardPile(game.Opponent));
            // After turn 1's gains end, the local side holds 3 sun.
            Assert.Equal(3, game.Sun(game.Local));
        }

        [Fact]
        public void TheOncePerTurnDrawTriggerFiresForOneDrawATurn()
        {
            int counter = game.Add(7006, 0);
            game.EndPhasesUntil<MainPhaseBlockingEffect>(game.Local);
            int zone = game.OneTimeEffectZone;
            // Two draw cards played at the one-time-effect zone in the same turn give only one
            // gain from the counter. The next turn's draw gives the second.
            game.PlayFree(4001, zone);
            game.PlayFree(4001, zone);
            Assert.Single(Gains, r => r.SourceId == counter);
            game.EndPhasesUntil<MainPhaseBlockingEffect>(game.Local);
            Assert.Equal(2, Gains.Count(r => r.SourceId == counter));
        }
    }
}
