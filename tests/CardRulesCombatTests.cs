/*
 * Checks combat rules in a game past its mulligans. Each test seats cards by guid, then steps
 * turns or plays tricks through PlayFree, and asserts on health, attack, components and the
 * records the game kept. Each test makes its own game, so no test shares state with another.
 * Inside a test the order matters: the board is set before the turns pass, and the assertions read
 * what the resulting combat left.
 */
using System.Linq;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using Xunit;

namespace BravoNor.Tests
{
    // The combat rules, reached by shipped cards (Start/Data/cards.json) in games set up by the start program.
    public class CardRulesCombatTests
    {
        [Fact]
        public void LaneCombatDealsDamageWithSplashStrikethroughArmorAndImmunity()
        {
            var g = TestGame.AfterMulligans();
            int pea = g.Add(3003, 0), bush = g.Add(103, 1), knight = g.Add(3001, 2), pod = g.Add(3002, 3);
            int shambler = g.Add(201, 0), walker = g.Add(202, 1), brute = g.Add(203, 2);
            g.Add(201, 3);
            g.Pass(3);
            // Five lane-combat starts are expected from the turns passed here.
            Assert.Equal(5, g.Records<LaneCombatStartRecord>().Count);
            // After the exchange these four fighters are left at 1, 1, 1 and 2 health.
            Assert.Equal(new[] { 1, 1, 1, 2 }, new[] { g.Hp(pea), g.Hp(shambler), g.Hp(bush), g.Hp(brute) });
            Assert.True(g.E(walker).HasComponent<DiscardPileElement>());
            // The opponent hero ends at 17, so 3 damage got through to it from the 20 it starts
            // with.
            Assert.Equal(17, g.Hp(g.Opponent));
            Assert.Equal(1, g.Hp(knight));
            Assert.Equal(2, g.Hp(pod));
            // A zero-damage hit on this fighter must be recorded, a blow it took without losing
            // health.
            Assert.Contains(g.Records<DamageRecord>(), r => r.TargetId == pod && r.DamageAmount == 0);
        }

        [Fact]
        public void DeadlyKillsFrenzyAttacksAgainAndAfterlifeReturnsToHand()
        {
            var g = TestGame.AfterMulligans();
            int wall = g.Add(102, 0), spitter = g.Add(101, 1), phoenix = g.Add(3012, 2);
            g.Add(3021, 0);
            int gnome = g.Add(3022, 1);
            g.Add(201, 2);
            g.Pass(3);
            // Exactly one deadly hit is recorded, and both local fighters below end in the discard
            // pile.
            Assert.Single(g.Records<DeadlyDamageRecord>());
            Assert.True(g.E(wall).HasComponent<DiscardPileElement>());
            Assert.True(g.E(spitter).HasComponent<DiscardPileElement>());
            // The local hero takes 2 damage, ending at 18 of 20.
            Assert.Equal(18, g.Hp(g.Local));
            // The history on this fighter must not count a kill, even though two local fighters
            // died in this combat.
            Assert.False(g.E(gnome).GetComponent<LaneCombatHistory>().KilledACard);
            Assert.Contains(phoenix, g.Hand(g.Local));
            // Once back in hand, the card keeps neither its lane placement nor its Afterlife
            // component.
            Assert.False(g.E(phoenix).HasComponent<LaneElement>() || g.E(phoenix).HasComponent<Afterlife>());
        }

        [Fact]
        public void SlowedFighterSkipsItsAttackAndIsUnslowed()
        {
            var g = TestGame.AfterMulligans();
            int shambler = g.Add(201, 0);
            g.Pass(1);
            // The card played at the fighter must give it Slowed and produce exactly one slow
            // record.
            g.PlayFree(3008, shambler);
            Assert.True(g.E(shambler).HasComponent<Slowed>());
            Assert.Single(g.Records<SlowRecord>());
            // In the turns that follow, the fighter loses Slowed with one unslow record. The local
            // hero staying at 20 shows that it never struck.
            g.Pass(2);
            Assert.Single(g.Records<UnslowRecord>());
            Assert.False(g.E(shambler).HasComponent<Slowed>());
            Assert.Equal(20, g.Hp(g.Local));
        }

        [Fact]
        public void RedirectorTakesTheDamageMeantForItsHero()
        {
            var g = TestGame.AfterMulligans();
            int decoy = g.Add(3004, 0);
            g.Add(201, 1);
            g.Pass(3);
            // One redirect start is expected. The damage aimed at the local hero is recorded as
            // zero, while the decoy is left at 3 health.
            Assert.Single(g.Records<RedirectAbilityStartRecord>());
            Assert.Contains(g.Records<DamageRecord>(), r => r.TargetId == g.Local && r.DamageAmount == 0);
            Assert.Equal(20, g.Hp(g.Local));
            Assert.Equal(3, g.Hp(decoy));
        }

        [Fact]
        public void MinHealthKeepsTheHeroAtOneWhileItsSourceIsInALane()
        {
            var g = TestGame.AfterMulligans();
            // Setting 18 damage directly on the health component leaves the local hero at 2
            // health, so an ordinary hit would be lethal.
            g.E(g.Local).GetComponent<Health>().CurrentDamage = 18;
            g.Add(203, 0);
            int guardian = g.Add(3005, 1);
            g.Add(3021, 1);
            g.Pass(3);
            // Only the guardian is listed as the blocker that held the hero at minimum health.
            Assert.Equal(new[] { guardian }, g.Records<MinHealthBlockRecord>().Single().BlockerIds);
            Assert.Equal(1, g.Hp(g.Local));
            // The damage record on the hero is not marked as killing it, and the game goes on.
            Assert.False(g.Records<DamageRecord>().Single(r => r.TargetId == g.Local).WillKillHero);
            Assert.False(g.Console.IsOver);
            Assert.True(g.E(guardian).HasComponent<DiscardPileElement>());
            // Through the null-conditional and the false fallback, a missing MinHealth component
            // counts as inactive. Once the guardian is discarded, the effect and its source
            // component are both gone.
            Assert.False(g.E(g.Local).GetComponent<MinHealth>()?.IsActive() ?? false);
            Assert.False(g.E(guardian).HasComponent<MinHealthSource>());
        }

        [Fact]
        public void TruestrikeIsNotSuperblockedAndLethalDamageLosesTheGame()
        {
            var g = TestGame.AfterMulligans();
            // Before the attack, the opponent is set to 2 health and its super-block meter is set
            // to 2.
            g.E(g.Opponent).GetComponent<Health>().CurrentDamage = 18;
            g.E(g.Opponent).GetComponent<SuperBlocker>().MeterValue = 2;
            g.Add(3013, 0);
            g.Pass(3);
            // No block is recorded and the hit is flagged lethal. The first lose record names the
            // opponent, and the console reports the game as over.
            Assert.Empty(g.Records<BlockRecord>());
            Assert.True(g.Records<DamageRecord>().Single(r => r.TargetId == g.Opponent).WillKillHero);
            Assert.Equal(g.Opponent, g.Records<LoseRecord>().First().TargetId);
            Assert.True(g.Console.IsOver);
        }

        [Fact]
        public void BuffsLastUntilTheirSourceLeavesOrTheTurnEnds()
        {
            var g = TestGame.AfterMulligans();
            g.Add(3006, 0);
            g.Add(201, 0);
            int spitter = g.Add(101, 1);
            g.Pass(1);
            g.PlayFree(3007, spitter);
            // Attack 5 is this fighter's base of 2 (restored at the end) plus the 1 and 2 that the
            // two buffs take away when they expire.
            Assert.Equal(5, g.Atk(spitter));
            // The buff records come in order: the lasting one first, then the one that ends with
            // the turn.
            Assert.Equal(new[] { EffectDuration.Permanent, EffectDuration.EndOfTurn }, g.Records<BuffRecord>().Select(r => r.BuffDuration));
            g.Pass(2);
            // For this fighter the expirations arrive as -1 then -2, bringing attack back to 2.
            Assert.Equal(new[] { -1, -2 }, g.Records<AttackBuffExpirationRecord>().Where(r => r.EntityId == spitter).Select(r => r.AttackDelta));
            Assert.Equal(2, g.Atk(spitter));
            Assert.Equal(16, g.Hp(g.Opponent));
        }

        [Fact]
        public void HealRestoresOnlyTheDamageTaken()
        {
            var g = TestGame.AfterMulligans();
            g.Add(201, 0);
            g.Pass(4);
            // After Pass(4) the local hero is 1 damage down, at 19.
            Assert.Equal(19, g.Hp(g.Local));
            g.PlayFree(3009, g.Local);
            // The heal is recorded as restoring only 1, the damage actually taken, and the hero
            // ends at its full 20.
            Assert.Equal(1, g.Records<HealRecord>().Single().HealAmount);
            Assert.Equal(20, g.Hp(g.Local));
        }

        [Fact]
        public void ExtraAttackAndAttackInLaneStrikeOutsideCombat()
        {
            var g = TestGame.AfterMulligans();
            int spitter = g.Add(101, 0), shambler = g.Add(201, 1);
            g.Pass(1);
            g.PlayFree(3010, spitter);
            // The extra attack alone brings the opponent to 18.
            Assert.Equal(18, g.Hp(g.Opponent));
            g.PlayFree(3011, g.Lane(1));
            Assert.True(g.E(shambler).HasComponent<DiscardPileElement>());
            // Attacking in lane 1 kills the shambler there but leaves the opponent hero untouched
            // at 18.
            Assert.Equal(18, g.Hp(g.Opponent));
        }

        [Fact]
        public void GravestonesAreShuffledThenRevealed()
        {
            var g = TestGame.AfterMulligans();
            int shambler = g.Add(201, 1);
            // PlayFree returns the played card's id, and that card enters face down.
            int crawler = g.PlayFree(3023, g.Lane(0));
            Assert.True(g.E(crawler).HasComponent<FaceDown>());
            g.PlayFree(3024, shambler);
            Assert.Single(g.Records<TurnIntoGravestoneRecord>());
            // The face-down card and the shambler turned gravestone both get a shuffle record.
            // Sorting compares the two lists regardless of order.
            Assert.Equal(new[] { crawler, shambler }.OrderBy(i => i), g.Records<ShuffleGravestoneRecord>().Select(r => r.TargetId).OrderBy(i => i));
            // After the shuffle the two cards occupy lanes 0 and 1 between them, in either order.
            Assert.Equal(new[] { g.Lane(0), g.Lane(1) }.OrderBy(i => i), new[] { crawler, shambler }.Select(g.LaneOf).OrderBy(i => i));
            g.Pass(2);
            // Two reveal records follow the passed turns, and neither card remains face down.
            Assert.Equal(2, g.Records<RevealRecord>().Count);
            Assert.False(g.E(crawler).HasComponent<FaceDown>() || g.E(shambler).HasComponent<FaceDown>());
        }
    }
}
