using System.IO;
using System.Linq;
using BravoNor.Core.AI;
using BravoNor.Core.Services;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;
using BravoNor.Start;
using Xunit;

namespace BravoNor.Tests
{
    // The shipped node "events" (Start/Data/nodes.json): its scripted events, the turn's own systems and timed turns.
    public class CardRulesEventsTests
    {
        private class Run
        {
            public GameSetup Setup = GameSetup.Create(1, null, "events");
            public ConsoleGame Game;
            public T Get<T>() => Setup.Get<T>();
            public int Local => Setup.GameModel.LocalPlayerId;
            public int Ai => Setup.GameModel.OpponentPlayerId;
            public Effect Front => Get<EffectCollection>().Peek();
            public Entity Entity(int id) => Get<EntityModel>().GetEntityById(id);
            public int Guid(int id) => Entity(id).GetComponent<Card>().Guid;
            public bool Has<T>() where T : BravoNor.Engine.Records.Record => Get<History>().Records.OfType<T>().Any();
            public System.Collections.Generic.List<int> Hand(int pid) => PlayerUtils.GetHandFromPlayer(Entity(pid), Get<EntityModel>()).CardIds;
            public System.Collections.Generic.List<Entity> Lanes => Get<PlayableLocationEntityFinder>().FindLaneEntitiesInCombatOrder();
            public System.Collections.Generic.List<int> Fighters(int lane, int pid) => Lanes[lane].GetComponent<Lane>().GetFightersForPlayer(pid) ?? new System.Collections.Generic.List<int>();

            public Run()
            {
                Game = new ConsoleGame(Setup, new StringWriter());
                Setup.Start();
                Game.RunAi();
            }

            public void Do(string command)
            {
                Assert.True(Game.Execute(command));
                Game.RunAi();
            }
        }

        [Fact]
        public void NodeEventsPlaceCardsScriptTheAiForceASuperblockAddALaneAndStackTheDeck()
        {
            var run = new Run();
            Assert.True(run.Has<StartGameRecord>() && run.Has<DrawHandPhaseStartRecord>());
            Assert.Equal(new[] { 102 }, run.Fighters(2, run.Local).Select(run.Guid));
            Assert.Equal(new[] { 203 }, run.Fighters(2, run.Ai).Select(run.Guid));
            Entity board = run.Get<EntityFinder>().FindEntities(new HasComponentQuery(typeof(BoardAbility))).Single();
            Assert.Equal(6001, run.Guid(board.Id));

            run.Do("EndMulligan");
            Assert.Equal(new[] { 201 }, run.Fighters(1, run.Ai).Select(run.Guid));
            Assert.True(run.Get<EntityFinder>().FindEntities(new HasComponentQuery(typeof(ScriptedPlay))).Single().GetComponent<ScriptedPlay>().Executed);
            Assert.IsType<MainPhaseBlockingEffect>(run.Front);
            Assert.Equal(run.Local, run.Front.TargetId);
            Assert.Equal(2, run.Get<SunCountCalculator>().GetAvailableSun(run.Entity(run.Local).GetComponent<SunCounter>()));
            Assert.Equal(board.Id, run.Get<History>().Records.OfType<GainSunRecord>().Single().SourceId);

            run.Do("EndTurn");
            Assert.Equal(122, run.Guid(((SuperblockPhaseBlockingEffect)run.Front).DrawnCardId));
            Assert.Equal(0, run.Get<TurnCountGetter>().GetTurnCount());

            Assert.True(run.Game.Execute("EndSuperblock"));
            Assert.Equal(1, run.Get<TurnCountGetter>().GetTurnCount());
            Assert.Equal(6, run.Lanes.Count);
            Assert.Equal(run.Lanes[5].Id, run.Get<History>().Records.OfType<CreateLaneRecord>().Single().LaneId);
            Assert.Contains(205, run.Get<History>().Records.OfType<DrawCardRecord>().Where(r => r.TargetId == run.Ai).Select(r => run.Guid(r.CardId)));

            // The AI's main phase simulates to the end of the turn, where EndOfTurnBlockForAiSystem holds the simulated game.
            var simulated = run.Get<AiContext>().GetOrCreateSimulationInjector(run.Ai).binder.GetInstance<EffectCollection>();
            var runner = run.Get<PlayerBehaviorRunner>();
            bool held = false;
            runner.StartPlay(run.Ai);
            while (!runner.UpdatePlay())
            {
                held |= simulated.Peek() is EndOfTurnBlockingEffect;
            }
            Assert.True(held);
        }

        [Fact]
        public void TimedTurnsAreForcedOnThroughMulliganMainAndSuperblockPhases()
        {
            var run = new Run();
            Entity local = run.Entity(run.Local);
            Assert.True(run.Has<StartMulliganTimerRecord>() && local.HasComponent<TurnTimer>());
            run.Do("ForceEndTurn");
            Assert.True(run.Has<EndMulliganTimerRecord>() && run.Has<StartTurnTimerRecord>());
            Assert.IsType<MainPhaseBlockingEffect>(run.Front);
            Assert.True(local.HasComponent<TurnTimer>());

            run.Do("ForceEndTurn");
            Assert.True(run.Has<EndTurnTimerRecord>() && !local.HasComponent<TurnTimer>());
            int drawn = ((SuperblockPhaseBlockingEffect)run.Front).DrawnCardId;
            Assert.True(run.Has<StartInterruptTimerRecord>() && local.HasComponent<TurnInterruptTimer>());

            run.Do("ForceEndTurn");
            Assert.True(run.Has<EndInterruptTimerRecord>() && !local.HasComponent<TurnInterruptTimer>());
            Assert.Contains(drawn, run.Hand(run.Local));
            Assert.IsType<MainPhaseBlockingEffect>(run.Front);
            Assert.True(local.HasComponent<TurnTimer>());
        }
    }
}
