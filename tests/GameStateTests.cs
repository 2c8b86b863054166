/*
 * Runs seeded AI-against-AI games step by step and, at chosen points, compares the engine's
 * answers with answers worked out here from the model. Valid plays and playable cards are checked
 * against a hand-written rule set, and valid targets against the effect's target query. The
 * lane-combat preview is checked against the combat that follows, and lane and player lookups
 * against lane components. The seed loops stop once enough cases were seen and fail if seed 20 is
 * reached first.
 */
using System;
using System.Collections.Generic;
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
using Xunit;

namespace BravoNor.Tests
{
    // The AI's simulate-and-score and the game's state (valid plays, lane queries, combat preview)
    // at points of seeded AI-vs-AI games of the start program.
    public class GameStateTests
    {
        /// <summary>
        /// Turns a play into comparable text, e.g. card 57 into lane 9 at order 0 gives "57:9:0".
        /// Several targets are joined by commas.
        /// </summary>
        private static string Key(Play p) => p.CardId + ":" + string.Join(",", p.Targets) + ":" + p.OrderInTargetLocation;

        // The plays the rules allow the pending player: sun, phase, lane room, water only for aquatic
        // fighters, team-ups, and a trick's targets as its target query selects them.
        private static HashSet<string> Allowed(TestGame r, int pid)
        {
            // Keys use the same card:target:order form as Key, so both sides compare as sets of
            // strings.
            var allowed = new HashSet<string>();
            Entity player = r.E(pid);
            int sun = r.Sun(pid);
            bool surprise = r.Front is SurprisePhaseBlockingEffect;
            foreach (int id in r.Hand(pid))
            {
                Entity card = r.E(id);
                // Cards with Health count as fighters; the rest are tricks.
                bool fighter = card.HasComponent<Health>();
                // Skips cards the player can't pay for and Unplayable ones. In the surprise phase
                // only Surprise cards pass, plus fighters when the player has
                // CanPlayFighterInSurprisePhase. In any other phase Surprise cards are left out.
                if (r.Cost(id) > sun || card.HasComponent<Unplayable>()
                    || (surprise ? !card.HasComponent<Surprise>() && !(fighter && player.HasComponent<CanPlayFighterInSurprisePhase>()) : card.HasComponent<Surprise>()))
                {
                    continue;
                }
                if (fighter)
                {
                    foreach (Entity lane in r.Lanes)
                    {
                        List<int> own = lane.GetComponent<Lane>().GetFightersForPlayer(pid) ?? new List<int>();
                        // A lane is skipped if it is water and the fighter is not Aquatic, if the
                        // player already has two fighters there, or if it has one and neither that
                        // one nor the new card has Teamup.
                        if ((lane.HasComponent<WaterTerrain>() && !card.HasComponent<Aquatic>()) || own.Count >= 2
                            || (own.Count == 1 && !card.HasComponent<Teamup>() && !r.E(own[0]).HasComponent<Teamup>()))
                        {
                            continue;
                        }
                        // An empty lane allows order 0 only, while a lane holding one fighter
                        // allows orders 0 and 1.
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
                // An effect without a PrimaryTargetFilter matches nothing.
                Func<Entity, IEnumerable<int>> matches = e => r.Model.GetAllEntities()
                    .Where(t => e.HasComponent<PrimaryTargetFilter>() && e.GetComponent<PrimaryTargetFilter>().Query.Matches(t, context)).Select(t => t.Id);
                List<Entity> effects = card.GetComponent<EffectEntities>().EntityIds.Select(r.E).ToList();
                // The aimed effect is the first one with a play trigger whose filter is selected
                // by the client. Each of its matches becomes a target at order 0.
                Entity aimed = effects.FirstOrDefault(e => e.HasComponent<PlayTrigger>() && e.GetComponent<PrimaryTargetFilter>()?.SelectionType == TargetSelectionType.SelectedByClient);
                int zone = r.OneTimeEffectZone;
                // With no aimed effect, the card goes to the one-time-effect zone, but only when
                // some effect has at least one match. Otherwise it adds no play.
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
            // Runs seeds from 1 until at least 20 allowed plays were compared and at least one
            // target choice was checked.
            for (ulong seed = 1; seen < 20 || chosen == 0; seed++)
            {
                Assert.True(seed < 20, seen + " " + chosen);
                TestGame run = TestGame.AiVsAi(seed);
                while (!run.Console.IsOver && run.Console.Pending() != -1)
                {
                    int pid = run.Console.Pending(), other = pid == run.Local ? run.Opponent : run.Local;
                    // Outside mulligan, it must be the pending player's turn and not the other
                    // player's.
                    Assert.True(run.Front is MulliganPhaseBlockingEffect || (run.State.IsPlayerTurn(pid) && !run.State.IsPlayerTurn(other)));
                    if (run.State.IsPlayCardPhase())
                    {
                        HashSet<string> allowed = Allowed(run, pid);
                        // The sorted lists must be equal, so the engine may list no extra and no
                        // missing play. Playable cards are the distinct card ids among those
                        // plays, and the waiting player has no plays.
                        Assert.Equal(allowed.OrderBy(k => k), run.State.GetValidPlays(pid).Select(Key).OrderBy(k => k));
                        Assert.Equal(allowed.Select(k => int.Parse(k.Split(':')[0])).Distinct().OrderBy(c => c), run.State.GetPlayableCards(pid).OrderBy(c => c));
                        Assert.Empty(run.State.GetValidPlays(other));
                        seen += allowed.Count;
                    }
                    else if (run.State.IsChooseTargetPhase())
                    {
                        Entity effect = run.E(run.Front.EffectEntityId);
                        var context = new EntityQueryContext { Model = run.Model, SelfId = effect.GetComponent<EffectEntity>().SourceId };
                        // The query is matched across all entities with the effect's source as
                        // self, and the finder must return exactly those matches.
                        Assert.Equal(run.Model.GetAllEntities().Where(t => effect.GetComponent<PrimaryTargetFilter>().Query.Matches(t, context)).Select(t => t.Id).OrderBy(t => t),
                            run.Get<TargetEntityFinder>().FindValidTargetsFromCurrentEffect().OrderBy(t => t));
                        chosen++;
                    }
                    // Every decision, checked or not, is then made by the AI so the game moves on.
                    run.Console.AiStep();
                }
                Assert.True(run.Console.IsOver);
            }
        }

        // The preview of a plain fighter played against a plain face-up fighter agrees with the combat
        // that follows when neither side does anything else.
        [Fact]
        public void LaneCombatPreviewAgreesWithTheCombat()
        {
            // Guids treated as plain fighters for this comparison.
            int[] plain = { 101, 102, 104, 201, 202, 203, 204 };
            Func<TestGame, int, bool> isPlain = (r, id) => plain.Contains(r.E(id).GetComponent<Card>().Guid) && !r.E(id).HasComponent<FaceDown>();
            // Picks the first valid local play of a plain card into a lane where the local side
            // has no fighter and the opponent has exactly one, plain and face up.
            Func<TestGame, Play> pick = r => r.State.GetValidPlays(r.Local).FirstOrDefault(p =>
            {
                Lane lane = r.E(p.Targets[0]).GetComponent<Lane>();
                return lane != null && isPlain(r, p.CardId) && lane.GetNumFightersForPlayer(r.Local) == 0
                    && lane.GetNumFightersForPlayer(r.Opponent) == 1 && isPlain(r, lane.GetFrontFighterForPlayer(r.Opponent));
            });
            var outcomes = new HashSet<(bool, bool)>();
            // Reaching yields games that reach the local main phase with such a play available.
            // The loop returns as soon as enough outcomes were seen.
            foreach (TestGame run in TestGame.Reaching(r => r.Front is MainPhaseBlockingEffect && r.Front.TargetId == r.Local && pick(r) != null))
            {
                Play play = pick(run);
                int card = play.CardId, laneId = play.Targets[0], enemy = run.E(laneId).GetComponent<Lane>().GetFrontFighterForPlayer(run.Opponent);
                // The preview for order 0 must name the card as ally and the opponent's one
                // fighter as its only enemy, with no hero attacked.
                LaneCombatResult preview = run.Get<LaneCombatUtils>().GetCombatResult(card, laneId, 0);
                Assert.Equal(card, preview.AllyCombatantData.Id);
                Assert.Equal(enemy, Assert.Single(preview.EnemyCombatantData).Id);
                Assert.False(preview.IsAttackingPlayer());
                // If the opponent has an empty lane, the preview there shows the hero as the
                // enemy, identified by the opponent's player id.
                Entity empty = run.Lanes.FirstOrDefault(l => l.GetComponent<Lane>().GetNumFightersForPlayer(run.Opponent) == 0);
                if (empty != null)
                {
                    LaneCombatResult open = run.Get<LaneCombatUtils>().GetCombatResult(card, empty.Id, 0);
                    Assert.True(open.IsAttackingPlayer());
                    Assert.Equal(run.Opponent, open.EnemyCombatantData[0].Id);
                }
                // Both sides are set to end turns and keep the super-block card, so after the play
                // the combat is the plain exchange previewed.
                var decider = (ManuallyConfiguredAiStrategyDecider)run.Get<AiStrategyDecider>();
                decider.SetDefaultMainPhaseStrategy(run.Get<EndTurnAiMainPhaseStrategy>());
                decider.SetDefaultSurprisePhaseStrategy(run.Get<EndTurnAiMainPhaseStrategy>());
                decider.SetDefaultPlaySuperblockPhaseStrategy(run.Get<KeepCardAiSuperblockPhasePhaseStrategy>());
                // Submit must return null for the play.
                Assert.Null(run.Console.Submit(PlayType.PlayCard, run.Local, card, play.Targets, 0));
                var records = run.Get<History>().Records;
                int from = records.Count;
                // Steps the AI until a combat phase end is recorded after the play, or until
                // AiStep returns false.
                while (!records.Skip(from).Any(rec => rec is CombatPhaseEndRecord) && run.Console.AiStep())
                {
                }
                // A fighter counts as alive while the lane still maps it to a player.
                Func<int, bool> inLane = id => run.E(laneId).GetComponent<Lane>().GetPlayerForFighter(id) != -1;
                Assert.Equal(preview.AllyCombatantData.WillSurvive, inLane(card));
                Assert.Equal(preview.EnemyCombatantData[0].WillSurvive, inLane(enemy));
                outcomes.Add((inLane(card), inLane(enemy)));
                // Stops once each side has been seen both surviving and dying. Otherwise the loop
                // runs out and the test fails below.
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
                TestGame run = TestGame.AiVsAi(seed);
                var platform = new ModelSerializationPlatform(new BitSmasher());
                var history = run.Get<History>();
                // The snapshot joins the serialized model, the front effect's hash, the record
                // count and the RNG's call count. Any change, even a single RNG draw, therefore
                // alters it.
                Func<string> snapshot = () => Convert.ToBase64String(platform.Serialize(run.Model)) + run.Front.GetHashCode()
                    + "/" + history.Records.Count + "/" + run.Get<MtRandom>().GetCallCount();
                var runner = run.Get<PlayerBehaviorRunner>();
                var queue = run.Get<AiActionQueue>();
                while (!run.Console.IsOver && run.Console.Pending() != -1)
                {
                    // Only the opponent's decisions are checked: a main-phase play when it has
                    // playable cards, or a target choice. Every other step is just taken.
                    bool plays = run.State.IsPlayCardPhase() && run.State.HasPlayableCards(run.Opponent);
                    if (run.Front.TargetId != run.Opponent || !(plays || run.State.IsChooseTargetPhase()))
                    {
                        run.Console.AiStep();
                        continue;
                    }
                    // Plays are keyed as in Key and targets as id text, so the AI's choice can be
                    // looked up in the same form.
                    List<string> valid = plays ? run.State.GetValidPlays(run.Opponent).Select(Key).ToList()
                        : run.Get<TargetEntityFinder>().FindValidTargetsFromCurrentEffect().Select(t => t.ToString()).ToList();
                    string before = snapshot();
                    runner.StartPlay(run.Opponent);
                    // When the AI scores its candidates, the runner is stepped until the next
                    // queued action carries out the best one. Scoring runs in simulation, so the
                    // snapshot must be unchanged.
                    bool scored = queue.PeekAction() is AiScoreActionsAndStoreBestInContextDescriptor;
                    while (scored && !(queue.PeekAction() is AiExecuteBestScoredActionDescriptor))
                    {
                        runner.UpdatePlay();
                    }
                    Assert.Equal(before, snapshot());
                    // Without scoring, the queued action itself is the choice.
                    AiActionDescriptor best = scored ? run.Get<AiContext>().BestAvailableAction : queue.PeekAction();
                    Play chosen = (best as PlayCardActionDescriptor)?.Play;
                    string choice = chosen != null ? Key(chosen) : (best as AiSelectTargetActionDescriptor)?.TargetId.ToString();
                    // The choice must be among the valid ones. With neither a play nor a target,
                    // the AI must be ending its turn.
                    Assert.True(choice != null ? valid.Contains(choice) : best is AiEndTurnActionDescriptor, choice);
                    int from = history.Records.Count;
                    // The runner is then stepped until the AI's play is done.
                    while (!runner.UpdatePlay())
                    {
                    }
                    // A chosen fighter must appear in a play-to-lanes record after that point.
                    if (chosen != null && run.E(chosen.CardId).HasComponent<Health>())
                    {
                        Assert.Contains(history.Records.Skip(from), rec => (rec as PlayCardToLanesRecord)?.CardId == chosen.CardId);
                        played++;
                    }
                    // Counts a target choice only when it went through scoring.
                    targeted += !plays && scored ? 1 : 0;
                }
            }
        }

        // The board and player queries the systems use, against the model of a game under way.
        [Fact]
        public void LaneAndPlayerQueriesAnswerFromTheModel()
        {
            // Takes the first reached game in a main phase where at least two lanes have an active
            // player.
            TestGame run = TestGame.Reaching(r => r.Front is MainPhaseBlockingEffect && r.Lanes.Count(l => l.GetComponent<Lane>().GetActivePlayers().Any()) >= 2).First();
            var lanes = run.Get<PlayableLocationEntityFinder>();
            List<Entity> ordered = run.Lanes;
            // The lanes sit in combat order 0 to 4, with high ground first and water last.
            Assert.Equal(Enumerable.Range(0, 5), ordered.Select(l => l.GetComponent<Lane>().CombatOrderIndex));
            Assert.True(ordered[4].HasComponent<WaterTerrain>() && ordered[0].HasComponent<HighgroundTerrain>());
            // The left and right neighbours of lane 2 are lanes 1 and 3.
            Assert.Equal(ordered[1], lanes.FindLeftLane(2));
            Assert.Equal(ordered[3], lanes.FindRightLane(2));
            // Lanes without a local fighter must match the lanes whose component counts none for
            // the local player.
            Assert.Equal(ordered.Where(l => l.GetComponent<Lane>().GetNumFightersForPlayer(run.Local) == 0).Select(l => l.Id).OrderBy(i => i),
                lanes.FindLaneEntitiesWithoutFighterForPlayer(run.Local).Select(l => l.Id).OrderBy(i => i));
            var players = run.Get<PlayerEntityFinder>();
            // The local player is the plant side with string id "local", and the opponent is the
            // zombie side.
            Assert.Equal(run.Opponent, players.GetOpponentId(FactionType.Plant));
            Assert.Equal(run.Local, Assert.Single(players.FindPlayerEntitiesOfFaction(FactionType.Plants)).Id);
            Assert.Equal(run.Local, players.FindPlayerEntityIdByStringId("local"));
            Assert.Equal(FactionType.Zombies, run.Setup.GameModel.GetFactionForPlayer(run.Opponent));
            // A fighter counts as local exactly when its Owner is the local player.
            int fighter = ordered.SelectMany(l => l.GetComponent<Lane>().PlayerToFighterMap.Values.SelectMany(f => f)).First();
            Assert.Equal(run.E(fighter).GetComponent<Owner>().OwnerId == run.Local, run.Setup.GameModel.IsLocalPlayersCard(fighter));
        }
    }
}
