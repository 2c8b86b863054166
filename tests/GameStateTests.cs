using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BravoNor.Core.AI;
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Services;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using BravoNor.Matchmaking;
using BravoNor.Start;
using Xunit;

namespace BravoNor.Tests
{
    // Job 11 (the AI's simulate-and-score) and job 12 (the game's state: valid plays, lane queries,
    // combat preview) at points of seeded AI-vs-AI games of the start program.
    public class GameStateTests
    {
        private class Run
        {
            public GameSetup S;
            public ConsoleGame G;
            public EntityModel Model => S.Get<EntityModel>();
            public GameStateUtils State => S.Get<GameStateUtils>();
            public Effect Front => S.Get<EffectCollection>().Peek();
            public int Local => S.GameModel.LocalPlayerId;
            public int Opponent => S.GameModel.OpponentPlayerId;
            public Entity E(int id) => Model.GetEntityById(id);
            public List<Entity> Lanes => S.Get<PlayableLocationEntityFinder>().FindLaneEntitiesInCombatOrder();
        }

        private static Run Started(ulong seed)
        {
            var run = new Run { S = GameSetup.Create(seed) };
            run.G = new ConsoleGame(run.S, TextWriter.Null) { AiPlaysBoth = true };
            run.S.Start();
            return run;
        }

        // The AI plays both sides until the wanted point, in each seed that reaches it.
        private static IEnumerable<Run> Reaching(Func<Run, bool> point)
        {
            for (ulong seed = 1; seed < 40; seed++)
            {
                Run run = Started(seed);
                while (!run.G.IsOver && !point(run) && run.G.AiStep())
                {
                }
                if (!run.G.IsOver && point(run))
                {
                    yield return run;
                }
            }
        }

        private static string Key(Play p) => p.CardId + ":" + string.Join(",", p.Targets) + ":" + p.OrderInTargetLocation;

        // The plays the rules allow the pending player: sun, phase, lane room, water only for aquatic
        // fighters, team-ups, and a trick's targets as its target query selects them.
        private static HashSet<string> Allowed(Run r, int pid)
        {
            var allowed = new HashSet<string>();
            Entity player = r.E(pid);
            int sun = r.S.Get<SunCountCalculator>().GetAvailableSun(player.GetComponent<SunCounter>());
            bool surprise = r.Front is SurprisePhaseBlockingEffect;
            foreach (int id in PlayerUtils.GetHandFromPlayer(player, r.Model).CardIds)
            {
                Entity card = r.E(id);
                bool fighter = card.HasComponent<Health>();
                if (r.S.Get<SunCostCalculator>().CalculateSunCost(card.GetComponent<SunCost>()) > sun || card.HasComponent<Unplayable>()
                    || (surprise ? !card.HasComponent<Surprise>() && !(fighter && player.HasComponent<CanPlayFighterInSurprisePhase>()) : card.HasComponent<Surprise>()))
                {
                    continue;
                }
                if (fighter)
                {
                    foreach (Entity lane in r.Lanes)
                    {
                        List<int> own = lane.GetComponent<Lane>().GetFightersForPlayer(pid) ?? new List<int>();
                        if ((lane.HasComponent<WaterTerrain>() && !card.HasComponent<Aquatic>()) || own.Count >= 2
                            || (own.Count == 1 && !card.HasComponent<Teamup>() && !r.E(own[0]).HasComponent<Teamup>()))
                        {
                            continue;
                        }
                        for (int order = 0; order <= Math.Min(own.Count, 1); order++)
                        {
                            allowed.Add(id + ":" + lane.Id + ":" + order);
                        }
                    }
                    continue;
                }
                // A trick whose play effect the player aims goes onto one of its query's matches; any other onto
                // the one-time-effect zone, if one of its effects has something to act on.
                var context = new EntityQueryContext { Model = r.Model, SourceId = id };
                Func<Entity, IEnumerable<int>> matches = e => r.Model.GetAllEntities()
                    .Where(t => e.HasComponent<PrimaryTargetFilter>() && e.GetComponent<PrimaryTargetFilter>().Query.Matches(t, context)).Select(t => t.Id);
                List<Entity> effects = card.GetComponent<EffectEntities>().EntityIds.Select(r.E).ToList();
                Entity aimed = effects.FirstOrDefault(e => e.HasComponent<PlayTrigger>() && e.GetComponent<PrimaryTargetFilter>()?.SelectionType == TargetSelectionType.SelectedByClient);
                int zone = r.S.Get<PlayableLocationEntityFinder>().FindOneTimeEffectZoneEntity().Id;
                foreach (int target in aimed != null ? matches(aimed) : effects.Any(e => matches(e).Any()) ? new[] { zone } : new int[0])
                {
                    allowed.Add(id + ":" + target + ":0");
                }
            }
            return allowed;
        }

        [Fact]
        public void ValidPlaysAreWhatTheRulesAllowAtEachDecisionOfAGame()
        {
            int seen = 0, chosen = 0;
            for (ulong seed = 1; seen < 20 || chosen == 0; seed++)
            {
                Assert.True(seed < 20, seen + " " + chosen);
                Run run = Started(seed);
                while (!run.G.IsOver && run.G.Pending() != -1)
                {
                    int pid = run.G.Pending(), other = pid == run.Local ? run.Opponent : run.Local;
                    Assert.True(run.Front is MulliganPhaseBlockingEffect || (run.State.IsPlayerTurn(pid) && !run.State.IsPlayerTurn(other)));
                    if (run.State.IsPlayCardPhase())
                    {
                        HashSet<string> allowed = Allowed(run, pid);
                        Assert.Equal(allowed.OrderBy(k => k), run.State.GetValidPlays(pid).Select(Key).OrderBy(k => k));
                        Assert.Equal(allowed.Select(k => int.Parse(k.Split(':')[0])).Distinct().OrderBy(c => c), run.State.GetPlayableCards(pid).OrderBy(c => c));
                        Assert.Empty(run.State.GetValidPlays(other));
                        seen += allowed.Count;
                    }
                    else if (run.State.IsChooseTargetPhase())
                    {
                        Entity effect = run.E(run.Front.EffectEntityId);
                        var context = new EntityQueryContext { Model = run.Model, SelfId = effect.GetComponent<EffectEntity>().SourceId };
                        Assert.Equal(run.Model.GetAllEntities().Where(t => effect.GetComponent<PrimaryTargetFilter>().Query.Matches(t, context)).Select(t => t.Id).OrderBy(t => t),
                            run.S.Get<TargetEntityFinder>().FindValidTargetsFromCurrentEffect().OrderBy(t => t));
                        chosen++;
                    }
                    run.G.AiStep();
                }
                Assert.True(run.G.IsOver);
            }
        }

        // The preview of a plain fighter played against a plain face-up fighter agrees with the combat
        // that follows when neither side does anything else.
        [Fact]
        public void LaneCombatPreviewAgreesWithTheCombat()
        {
            int[] plain = { 101, 102, 104, 201, 202, 203, 204 };
            Func<Run, int, bool> isPlain = (r, id) => plain.Contains(r.E(id).GetComponent<Card>().Guid) && !r.E(id).HasComponent<FaceDown>();
            Func<Run, Play> pick = r => r.State.GetValidPlays(r.Local).FirstOrDefault(p =>
            {
                Lane lane = r.E(p.Targets[0]).GetComponent<Lane>();
                return lane != null && isPlain(r, p.CardId) && lane.GetNumFightersForPlayer(r.Local) == 0
                    && lane.GetNumFightersForPlayer(r.Opponent) == 1 && isPlain(r, lane.GetFrontFighterForPlayer(r.Opponent));
            });
            var outcomes = new HashSet<(bool, bool)>();
            foreach (Run run in Reaching(r => r.Front is MainPhaseBlockingEffect && r.Front.TargetId == r.Local && pick(r) != null))
            {
                Play play = pick(run);
                int card = play.CardId, laneId = play.Targets[0], enemy = run.E(laneId).GetComponent<Lane>().GetFrontFighterForPlayer(run.Opponent);
                LaneCombatResult preview = run.S.Get<LaneCombatUtils>().GetCombatResult(card, laneId, 0);
                Assert.Equal(card, preview.AllyCombatantData.Id);
                Assert.Equal(enemy, Assert.Single(preview.EnemyCombatantData).Id);
                Assert.False(preview.IsAttackingPlayer());
                Entity empty = run.Lanes.FirstOrDefault(l => l.GetComponent<Lane>().GetNumFightersForPlayer(run.Opponent) == 0);
                if (empty != null)
                {
                    LaneCombatResult open = run.S.Get<LaneCombatUtils>().GetCombatResult(card, empty.Id, 0);
                    Assert.True(open.IsAttackingPlayer());
                    Assert.Equal(run.Opponent, open.EnemyCombatantData[0].Id);
                }
                var decider = (ManuallyConfiguredAiStrategyDecider)run.S.Get<AiStrategyDecider>();
                decider.SetDefaultMainPhaseStrategy(run.S.Get<EndTurnAiMainPhaseStrategy>());
                decider.SetDefaultSurprisePhaseStrategy(run.S.Get<EndTurnAiMainPhaseStrategy>());
                decider.SetDefaultPlaySuperblockPhaseStrategy(run.S.Get<KeepCardAiSuperblockPhasePhaseStrategy>());
                Assert.Null(run.G.Submit(PlayType.PlayCard, run.Local, card, play.Targets, 0));
                var records = run.S.Get<History>().Records;
                int from = records.Count;
                while (!records.Skip(from).Any(rec => rec is CombatPhaseEndRecord) && run.G.AiStep())
                {
                }
                Func<int, bool> inLane = id => run.E(laneId).GetComponent<Lane>().GetPlayerForFighter(id) != -1;
                Assert.Equal(preview.AllyCombatantData.WillSurvive, inLane(card));
                Assert.Equal(preview.EnemyCombatantData[0].WillSurvive, inLane(enemy));
                outcomes.Add((inLane(card), inLane(enemy)));
                if (outcomes.Select(o => o.Item1).Distinct().Count() == 2 && outcomes.Select(o => o.Item2).Distinct().Count() == 2)
                {
                    return;
                }
            }
            Assert.Fail("the seeds show too few outcomes: " + string.Join(",", outcomes));
        }

        // At each of the AI's decisions on a play or a target: scoring the candidates in simulations leaves
        // the game as it was, the one picked is among GameStateUtils' valid plays or the effect's valid
        // targets, and it is then made in the game.
        [Fact]
        public void AiSimulationLeavesTheGameAsItWasAndPicksAValidChoice()
        {
            int played = 0, targeted = 0;
            for (ulong seed = 1; played < 4 || targeted == 0; seed++)
            {
                Assert.True(seed < 20, played + " " + targeted);
                Run run = Started(seed);
                var platform = new ModelSerializationPlatform(new BitSmasher());
                var history = run.S.Get<History>();
                Func<string> snapshot = () => Convert.ToBase64String(platform.Serialize(run.Model)) + run.Front.GetHashCode()
                    + "/" + history.Records.Count + "/" + run.S.Get<MtRandom>().GetCallCount();
                var runner = run.S.Get<PlayerBehaviorRunner>();
                var queue = run.S.Get<AiActionQueue>();
                while (!run.G.IsOver && run.G.Pending() != -1)
                {
                    bool plays = run.State.IsPlayCardPhase() && run.State.HasPlayableCards(run.Opponent);
                    if (run.Front.TargetId != run.Opponent || !(plays || run.State.IsChooseTargetPhase()))
                    {
                        run.G.AiStep();
                        continue;
                    }
                    List<string> valid = plays ? run.State.GetValidPlays(run.Opponent).Select(Key).ToList()
                        : run.S.Get<TargetEntityFinder>().FindValidTargetsFromCurrentEffect().Select(t => t.ToString()).ToList();
                    string before = snapshot();
                    runner.StartPlay(run.Opponent);
                    bool scored = queue.PeekAction() is AiScoreActionsAndStoreBestInContextDescriptor;
                    while (scored && !(queue.PeekAction() is AiExecuteBestScoredActionDescriptor))
                    {
                        runner.UpdatePlay();
                    }
                    Assert.Equal(before, snapshot());
                    AiActionDescriptor best = scored ? run.S.Get<AiContext>().BestAvailableAction : queue.PeekAction();
                    Play chosen = (best as PlayCardActionDescriptor)?.Play;
                    string choice = chosen != null ? Key(chosen) : (best as AiSelectTargetActionDescriptor)?.TargetId.ToString();
                    Assert.True(choice != null ? valid.Contains(choice) : best is AiEndTurnActionDescriptor, choice);
                    int from = history.Records.Count;
                    while (!runner.UpdatePlay())
                    {
                    }
                    if (chosen != null && run.E(chosen.CardId).HasComponent<Health>())
                    {
                        Assert.Contains(history.Records.Skip(from), rec => (rec as PlayCardToLanesRecord)?.CardId == chosen.CardId);
                        played++;
                    }
                    targeted += !plays && scored ? 1 : 0;
                }
            }
        }

        // The board and player queries the systems use, against the model of a game under way.
        [Fact]
        public void LaneAndPlayerQueriesAnswerFromTheModel()
        {
            Run run = Reaching(r => r.Front is MainPhaseBlockingEffect && r.Lanes.Count(l => l.GetComponent<Lane>().GetActivePlayers().Any()) >= 2).First();
            var lanes = run.S.Get<PlayableLocationEntityFinder>();
            List<Entity> ordered = run.Lanes;
            Assert.Equal(Enumerable.Range(0, 5), ordered.Select(l => l.GetComponent<Lane>().CombatOrderIndex));
            Assert.True(ordered[4].HasComponent<WaterTerrain>() && ordered[0].HasComponent<HighgroundTerrain>());
            Assert.Equal(ordered[1], lanes.FindLeftLane(2));
            Assert.Equal(ordered[3], lanes.FindRightLane(2));
            Assert.Equal(ordered.Where(l => l.GetComponent<Lane>().GetNumFightersForPlayer(run.Local) == 0).Select(l => l.Id).OrderBy(i => i),
                lanes.FindLaneEntitiesWithoutFighterForPlayer(run.Local).Select(l => l.Id).OrderBy(i => i));
            var players = run.S.Get<PlayerEntityFinder>();
            Assert.Equal(run.Opponent, players.GetOpponentId(FactionType.Plant));
            Assert.Equal(run.Local, Assert.Single(players.FindPlayerEntitiesOfFaction(FactionType.Plants)).Id);
            Assert.Equal(run.Local, players.FindPlayerEntityIdByStringId("local"));
            Assert.Equal(FactionType.Zombies, run.S.GameModel.GetFactionForPlayer(run.Opponent));
            int fighter = ordered.SelectMany(l => l.GetComponent<Lane>().PlayerToFighterMap.Values.SelectMany(f => f)).First();
            Assert.Equal(run.E(fighter).GetComponent<Owner>().OwnerId == run.Local, run.S.GameModel.IsLocalPlayersCard(fighter));
        }
    }
}
