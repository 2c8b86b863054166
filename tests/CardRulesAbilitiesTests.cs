/*
 * Each test starts a game past the mulligans, places shipped cards by id with game.Add, and runs
 * phases with EndPhasesUntil up to a blocking phase. It then submits plays and checks records,
 * components, sun, costs and health. A null result from Submit is the accepted-play case asserted
 * before the effects are read. Records<T>() gives the records of one kind, so Single and Count pin
 * down how many times an effect fired.
 */
using System.Linq;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using Xunit;

namespace BravoNor.Tests
{
    // The ability systems (sun, costs, block meter, granted, triggered and continuous abilities) reached by shipped cards.
    public class CardRulesAbilitiesTests
    {
        [Fact]
        public void OnPlayAbilityGainsSunAndChargesTheMeterAndIsMarkedTriggered()
        {
            var game = TestGame.AfterMulligans();
            game.EndPhasesUntil<MainPhaseBlockingEffect>();
            int sprout = game.Add(5001);
            Assert.Null(game.Submit(PlayType.PlayCard, game.Local, sprout, game.Lane(1)));
            Assert.Contains(sprout, game.Fighters(1, game.Local));
            Assert.Equal(1, game.Records<SunCostDeductedRecord>().Last().SunAmountDeducted);
            Assert.Equal(1, game.Sun(game.Local));
            // Matching on SourceId ties the gain to sprout, so a gain from any other source cannot
            // satisfy the check.
            Assert.Equal(1, game.Records<GainSunRecord>().Single(r => r.SourceId == sprout).AvailableSun);
            Assert.Equal(1, game.E(game.Local).GetComponent<SuperBlocker>().MeterValue);
            Assert.Equal(1, game.Records<ChargeBlockMeterRecord>().Single().BlockMeterValue);
            Assert.Single(game.Records<TriggeredAbilityStartRecord>());
            Entity ability = game.E(game.E(sprout).GetComponent<EffectEntities>().EntityIds[0]);
            // The ability carries the per-turn and per-game markers but not Triggered. After the
            // next main phase, only the per-turn marker is cleared.
            Assert.True(ability.HasComponent<TriggeredThisTurn>() && ability.HasComponent<TriggeredThisGame>() && !ability.HasComponent<Triggered>());
            game.EndPhasesUntil<MainPhaseBlockingEffect>(game.Local);
            Assert.Equal(2, game.Sun(game.Local));
            Assert.False(ability.HasComponent<TriggeredThisTurn>());
            Assert.True(ability.HasComponent<TriggeredThisGame>());
        }

        [Fact]
        public void ContinuousAbilitiesHoldWhileTheirSourceIsInALaneAndGrantsEndWithTheTurn()
        {
            var game = TestGame.AfterMulligans();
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
            Assert.Null(game.Submit(PlayType.PlayCard, game.Local, blessing, wall));
            // 0 is deducted because blessing costs 0 in hand, yet it reads 1 once played, so the
            // reduction held only while the card was in hand.
            Assert.Equal(0, game.Records<SunCostDeductedRecord>().Last().SunAmountDeducted);
            Assert.Equal(1, game.Cost(blessing));
            Assert.True(game.E(wall).HasComponent<Deadly>());
            Assert.Equal(2, game.Records<AbilityGrantedRecord>().Count);
            game.EndPhasesUntil<MainPhaseBlockingEffect>();
            // Ending the turn strips Deadly and Truestrike from wall, matching the two removal
            // records, and raises snapper's cost from 3 to 4.
            Assert.Equal(4, game.Cost(snapper));
            Assert.False(game.E(wall).HasComponent<Deadly>() || game.E(wall).HasComponent<Truestrike>());
            Assert.Equal(2, game.Records<AbilityRemovedRecord>().Count);
            Assert.Equal(2, game.Records<ModifySunCostRecord>().Count(r => r.TargetId == snapper));
        }

        [Fact]
        public void MultipliedDamageCountsTheQueryAndZeroIsCancelled()
        {
            var game = TestGame.AfterMulligans();
            int brute = game.Add(203, 2);
            game.EndPhasesUntil<MainPhaseBlockingEffect>();
            Assert.Null(game.Submit(PlayType.PlayCard, game.Local, game.Add(5004), brute));
            // With nothing counted, the damage is 0 and no DamageRecord appears for brute at all,
            // rather than one of 0.
            Assert.Equal(0, game.Records<DamageRecord>().Count(r => r.TargetId == brute));
            game.Add(102, 0);
            game.Add(102, 1);
            game.EndPhasesUntil<MainPhaseBlockingEffect>(game.Local);
            Assert.Null(game.Submit(PlayType.PlayCard, game.Local, game.Add(5004), brute));
            // The two 102 cards in lanes 0 and 1 make the count 2, so a single record of 2 damage
            // leaves brute at 2 health.
            Assert.Equal(2, game.Records<DamageRecord>().Single(r => r.TargetId == brute).DamageAmount);
            Assert.Equal(2, game.Hp(brute));
        }

        [Fact]
        public void DamageAndCombatEndTriggersFireFromFightersInLanes()
        {
            var game = TestGame.AfterMulligans();
            game.Add(201, 0);
            int hide = game.Add(5006, 0);
            int bud = game.Add(5007, 1);
            game.EndPhasesUntil<MainPhaseBlockingEffect>(game.Local);
            // The meter is still 0 after the first call, because the triggers fire during the
            // later phases reached by the second call.
            Assert.Equal(0, game.E(game.Local).GetComponent<SuperBlocker>().MeterValue);
            game.EndPhasesUntil<MainPhaseBlockingEffect>();
            // Comparing the sequence also checks order: hide in lane 0 charges the meter before
            // bud in lane 1.
            Assert.Equal(new[] { hide, bud }, game.Records<ChargeBlockMeterRecord>().Select(r => r.SourceId));
            Assert.Equal(2, game.E(game.Local).GetComponent<SuperBlocker>().MeterValue);
            Assert.Equal(3, game.Hp(hide));
        }

        [Fact]
        public void SurpriseTriggerLetsTheZombiesPlayOneFighterInTheSurprisePhase()
        {
            var game = TestGame.AfterMulligans();
            game.Add(5005, 3);
            int shambler = game.Add(201);
            game.EndPhasesUntil<SurprisePhaseBlockingEffect>();
            // By the surprise phase, the 5005 card in lane 3 has granted the opponent this marker,
            // and playing shambler uses it up.
            Assert.True(game.E(game.Opponent).HasComponent<CanPlayFighterInSurprisePhase>());
            Assert.Null(game.Submit(PlayType.PlayCard, game.Opponent, shambler, game.Lane(2)));
            Assert.Contains(shambler, game.Fighters(2, game.Opponent));
            Assert.False(game.E(game.Opponent).HasComponent<CanPlayFighterInSurprisePhase>());
        }
    }
}
