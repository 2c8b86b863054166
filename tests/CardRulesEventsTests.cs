/*
 * Plays the scripted node through the console, starting from the local player's first move on it.
 * The game then goes through mulligan end, turn end and super-block end, and each step checks the
 * fighters, board ability, sun, turn count, lanes and draws that the node's events set up. A
 * second test lets ForceEndTurn push each timed phase on. The first test ends by running the AI's
 * turn and watching the simulated effect queue that AiContext keeps for the opponent.
 */
using System.Linq;
using BravoNor.Core.AI;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;
using Xunit;

namespace BravoNor.Tests
{
    // The shipped node "events" (Start/Data/nodes.json): its scripted events, the turn's own systems and timed turns.
    public class CardRulesEventsTests
    {
        [Fact]
        public void NodeEventsPlaceCardsScriptTheAiForceASuperblockAddALaneAndStackTheDeck()
        {
            var run = TestGame.AtLocalMove(1, "events");
            Assert.True(run.Records<StartGameRecord>().Any() && run.Records<DrawHandPhaseStartRecord>().Any());
            // Before any move, each side already has one fighter in lane 2.
            Assert.Equal(new[] { 102 }, run.Fighters(2, run.Local).Select(run.Guid));
            Assert.Equal(new[] { 203 }, run.Fighters(2, run.Opponent).Select(run.Guid));
            Entity board = run.Get<EntityFinder>().FindEntities(new HasComponentQuery(typeof(BoardAbility))).Single();
            Assert.Equal(6001, run.Guid(board.Id));

            Assert.True(run.Do("EndMulligan"));
            Assert.Equal(new[] { 201 }, run.Fighters(1, run.Opponent).Select(run.Guid));
            // The opponent's fighter in lane 1 comes from the single ScriptedPlay entity, which is
            // then marked executed.
            Assert.True(run.Get<EntityFinder>().FindEntities(new HasComponentQuery(typeof(ScriptedPlay))).Single().GetComponent<ScriptedPlay>().Executed);
            Assert.IsType<MainPhaseBlockingEffect>(run.Front);
            Assert.Equal(run.Local, run.Front.TargetId);
            // The local player's sun and its single gain record trace back to the board ability
            // entity.
            Assert.Equal(2, run.Sun(run.Local));
            Assert.Equal(board.Id, run.Records<GainSunRecord>().Single().SourceId);

            Assert.True(run.Do("EndTurn"));
            Assert.Equal(122, run.Guid(((SuperblockPhaseBlockingEffect)run.Front).DrawnCardId));
            // Ending the turn stops at a super-block phase holding a drawn card. The turn count
            // stays at 0 until that phase ends.
            Assert.Equal(0, run.Get<TurnCountGetter>().GetTurnCount());

            Assert.True(run.Console.Execute("EndSuperblock"));
            Assert.Equal(1, run.Get<TurnCountGetter>().GetTurnCount());
            // Ending the super-block moves the count to 1 and adds a sixth lane at index 5. The
            // opponent's draws include card 205.
            Assert.Equal(6, run.Lanes.Count);
            Assert.Equal(run.Lane(5), run.Records<CreateLaneRecord>().Single().LaneId);
            Assert.Contains(205, run.Records<DrawCardRecord>().Where(r => r.TargetId == run.Opponent).Select(r => run.Guid(r.CardId)));

            // The AI's main phase simulates to the end of the turn, where EndOfTurnBlockForAiSystem holds the simulated game.
            var simulated = run.Get<AiContext>().GetOrCreateSimulationInjector(run.Opponent).binder.GetInstance<EffectCollection>();
            var runner = run.Get<PlayerBehaviorRunner>();
            bool held = false;
            runner.StartPlay(run.Opponent);
            // UpdatePlay returns true when the AI's play is done. Each pass checks whether the
            // front of the simulated effect queue is an end-of-turn block.
            while (!runner.UpdatePlay())
            {
                held |= simulated.Peek() is EndOfTurnBlockingEffect;
            }
            Assert.True(held);
        }

        [Fact]
        public void TimedTurnsAreForcedOnThroughMulliganMainAndSuperblockPhases()
        {
            var run = TestGame.AtLocalMove(1, "events");
            Entity local = run.E(run.Local);
            Assert.True(run.Records<StartMulliganTimerRecord>().Any() && local.HasComponent<TurnTimer>());
            // In mulligan, forcing the end stops the mulligan timer, starts the turn timer and
            // moves to the main phase.
            Assert.True(run.Do("ForceEndTurn"));
            Assert.True(run.Records<EndMulliganTimerRecord>().Any() && run.Records<StartTurnTimerRecord>().Any());
            Assert.IsType<MainPhaseBlockingEffect>(run.Front);
            Assert.True(local.HasComponent<TurnTimer>());

            Assert.True(run.Do("ForceEndTurn"));
            Assert.True(run.Records<EndTurnTimerRecord>().Any() && !local.HasComponent<TurnTimer>());
            // Forcing the main phase's end removes the turn timer and opens a super-block phase
            // with an interrupt timer. Its drawn card id is kept for the check below.
            int drawn = ((SuperblockPhaseBlockingEffect)run.Front).DrawnCardId;
            Assert.True(run.Records<StartInterruptTimerRecord>().Any() && local.HasComponent<TurnInterruptTimer>());

            Assert.True(run.Do("ForceEndTurn"));
            Assert.True(run.Records<EndInterruptTimerRecord>().Any() && !local.HasComponent<TurnInterruptTimer>());
            // Forcing that phase's end puts the drawn card in hand and returns to a main phase
            // with a turn timer again.
            Assert.Contains(drawn, run.Hand(run.Local));
            Assert.IsType<MainPhaseBlockingEffect>(run.Front);
            Assert.True(local.HasComponent<TurnTimer>());
        }
    }
}
