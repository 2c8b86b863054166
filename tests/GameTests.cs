/*
 * Drives the game through a TestGame that takes text commands: Do reports whether a command was
 * accepted, its replies are read from Out, and each test then checks the front effect, the pending
 * player, hands, sun and reply text. Most tests begin at AtLocalMove, the local player's first
 * decision, while Reach returns a run stopped at a chosen kind of decision.
 */
using System.Linq;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using Xunit;

namespace BravoNor.Tests
{
    // The start program's games through its own set-up and shipped data (Start/Data).
    public class GameTests
    {
        // The AI plays both sides until the local player faces the wanted decision, in the first seed that gets there.
        private static TestGame Reach<T>() where T : Effect
        {
            // FirstOrDefault yields null when no run matches, which fails the assert below; the
            // predicate also needs Local to be pending, so the same effect waiting on the opponent
            // doesn't count.
            TestGame run = TestGame.Reaching(r => r.Front is T && r.Console.Pending() == r.Local).FirstOrDefault();
            Assert.True(run != null, "no seed below 40 reaches " + typeof(T).Name);
            // The flag is left false on the returned run, which the tests then drive by command.
            run.Console.AiPlaysBoth = false;
            return run;
        }

        [Fact]
        public void StartDealsHandsAndWaitsForMulligans()
        {
            TestGame run = TestGame.AtLocalMove();
            Assert.Equal(4, run.Hand(run.Local).Count);
            Assert.IsType<MulliganPhaseBlockingEffect>(run.Front);
            Assert.Equal(run.Local, run.Console.Pending());
            Assert.Contains("Your move (MulliganPhase)", run.Out.ToString());
        }

        [Fact]
        public void MulliganSwapsACardAndEndMulliganStartsTheZombiesTurn()
        {
            TestGame run = TestGame.AtLocalMove();
            // The id is kept to check that it left the hand and to reuse it for a mulligan that
            // must be refused.
            int card = run.Hand(run.Local)[0];
            Assert.True(run.Do("Mulligan " + card));
            Assert.Contains("MulliganCard TargetId=" + run.Console.Describe(card) + " PlayerId=you#", run.Out.ToString());
            Assert.DoesNotContain(card, run.Hand(run.Local));
            Assert.Equal(4, run.Hand(run.Local).Count);
            Assert.False(run.Do("Mulligan " + card));
            Assert.Contains("Refused: InvalidMulliganCard", run.Out.ToString());
            // Ending the mulligan moves to the main phase aimed at the local player, with a
            // Superpower card among those in hand.
            Assert.True(run.Do("EndMulligan"));
            Assert.IsType<MainPhaseBlockingEffect>(run.Front);
            Assert.Equal(run.Local, run.Front.TargetId);
            Assert.Contains(run.Hand(run.Local), c => run.E(c).HasComponent<Superpower>());
        }

        [Fact]
        public void ACommandLackingItsIdsGetsItsFormAndAnUnknownIdIsRefused()
        {
            TestGame run = TestGame.AtLocalMove();
            // Each command lacks an id it needs: bare Mulligan and SelectTarget have none, and the
            // plays name a card but no target; the reply must begin with the command's form.
            foreach (string command in new[] { "Mulligan", "SelectTarget", "PlaySuperblockCard " + run.Hand(run.Local)[0], "PlayCard " + run.Hand(run.Local)[0] })
            {
                Assert.False(run.Do(command));
                Assert.StartsWith("Form: " + command.Split(' ')[0] + " <", run.Out.ToString());
            }
            // Here the ids are present but 99999 matches no entity, whether as the mulligan card,
            // the target, or the play's target.
            foreach (string command in new[] { "Mulligan 99999", "SelectTarget 99999", $"PlayCard {run.Hand(run.Local)[0]} 99999 0" })
            {
                Assert.False(run.Do(command));
                Assert.StartsWith("Refused: no entity 99999", run.Out.ToString());
            }
        }

        [Fact]
        public void PlayCardPaysSunAndARefusedPlayGivesItsReason()
        {
            TestGame run = TestGame.AtLocalMove();
            run.Do("EndMulligan");
            // First throws if no card costs more than 1; this card is tried at a lane before and
            // after the sun is spent, and is refused both times.
            int dear = run.Hand(run.Local).First(c => run.Cost(c) > 1);
            Assert.False(run.Do($"PlayCard {dear} {run.Lane(0)} 0"));
            Assert.Contains("Refused: NotEnoughSun", run.Out.ToString());
            // The first valid play whose card lacks an EffectEntities component is made at its
            // first target; its cost then leaves exactly 0 sun.
            var play = run.State.GetValidPlays(run.Local).First(p => !run.E(p.CardId).HasComponent<EffectEntities>());
            Assert.True(run.Do($"PlayCard {play.CardId} {play.Targets[0]} 0"));
            Assert.DoesNotContain(play.CardId, run.Hand(run.Local));
            Assert.Equal(0, run.Sun(run.Local));
            Assert.False(run.Do($"PlayCard {dear} {run.Lane(1)} 0"));
            Assert.Contains("Refused: NotEnoughSun", run.Out.ToString());
        }

        [Fact]
        public void EndTurnAndForceEndTurnRunTheTurnToTheNextOne()
        {
            // In the first seed whose second combat draws no superblock card (that would wait for the player).
            for (ulong seed = 1; seed < 40; seed++)
            {
                // Each seed starts a new game; seeds whose second ForceEndTurn stops at a
                // superblock decision are skipped.
                TestGame run = TestGame.AtLocalMove(seed);
                Assert.True(run.Do("ForceEndTurn"));
                Assert.IsType<MainPhaseBlockingEffect>(run.Front);
                Assert.True(run.Do("EndTurn"));
                Assert.Contains("CombatPhaseEnd", run.Out.ToString());
                Assert.Equal(2, run.Sun(run.Local));
                Assert.True(run.Do("ForceEndTurn"));
                if (run.Front is SuperblockPhaseBlockingEffect)
                {
                    continue;
                }
                Assert.Contains("SunCountIncremented AmountIncremented=1 TotalSun=3", run.Out.ToString());
                Assert.Equal(run.Local, run.Console.Pending());
                return;
            }
            Assert.Fail("no seed below 40 draws no superblock card");
        }

        [Fact]
        public void SelectTargetResolvesThePendingEffect()
        {
            TestGame run = Reach<ChooseTargetBlockingEffect>();
            // Valid targets come from the current effect; the local player's own id is refused,
            // while the first listed target is accepted.
            var targets = run.Get<TargetEntityFinder>().FindValidTargetsFromCurrentEffect();
            Assert.False(run.Do("SelectTarget " + run.Local));
            Assert.Contains("Refused: InvalidTarget", run.Out.ToString());
            Assert.True(run.Do("SelectTarget " + targets[0]));
            Assert.Contains("TargetId=" + run.Console.Describe(targets[0]), run.Out.ToString());
        }

        [Fact]
        public void SuperblockCardIsKeptOrPlayed()
        {
            TestGame run = Reach<SuperblockPhaseBlockingEffect>();
            // The cast holds because Reach returns only runs whose front has this type.
            int card = ((SuperblockPhaseBlockingEffect)run.Front).DrawnCardId;
            Assert.True(run.Do("EndSuperblock"));
            Assert.Contains("KeepSuperblock CardId=" + run.Console.Describe(card), run.Out.ToString());
            Assert.Contains(card, run.Hand(run.Local));
            run = Reach<SuperblockPhaseBlockingEffect>();
            var play = run.State.GetValidPlaysForSuperblock(run.Local).First();
            Assert.True(run.Do($"PlaySuperblockCard {play.CardId} {play.Targets[0]}"));
            Assert.Contains("PlaySuperblock CardId=" + run.Console.Describe(play.CardId), run.Out.ToString());
            Assert.DoesNotContain(play.CardId, run.Hand(run.Local));
        }

        [Fact]
        public void ConcedeEndsTheGame()
        {
            TestGame run = TestGame.AtLocalMove();
            Assert.True(run.Do("Concede"));
            Assert.True(run.Console.IsOver);
            Assert.Contains("Game over: opponent#", run.Out.ToString());
            Assert.False(run.Do("Concede"));
            Assert.Contains("Refused: RoundAlreadyOver", run.Out.ToString());
        }

        [Fact]
        public void AiPlaysBothSidesToTheEnd()
        {
            // Seed 3 is played out by the AI on both sides; the regex wants a Lose event followed
            // by the Game over line naming a winner.
            TestGame run = TestGame.AtLocalMove(3);
            run.Console.AiPlaysBoth = true;
            run.Console.RunAi();
            Assert.True(run.Console.IsOver);
            Assert.Matches("Lose TargetId=\\S+\\s+Game over: \\S+ wins", run.Out.ToString());
        }
    }
}
