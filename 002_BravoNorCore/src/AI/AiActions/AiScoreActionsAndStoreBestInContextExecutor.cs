/*
 * Runs each candidate action in the descriptor through its own pooled simulate-and-score executor,
 * one candidate at a time across successive updates, and keeps the highest score. For each
 * candidate it acquires an AiSimulateAndScoreActionDescriptor, copies the player id, phase flags
 * and turn count into it, gets an executor from the factory and updates that executor until it
 * reports done. When the list runs out it writes the winning candidate, or null, to
 * AiContext.BestAvailableAction and sets Done. Pooled child instances are handed back before the
 * next candidate starts and when this executor itself returns to the pool.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Performance;
using static BravoNor.Core.Application.PerfCategories;

namespace BravoNor.Core.AI.AiActions
{
    ///<summary>
    /// Simulates all actions in the list provided, scores them, and stores the highest scoring one for later
    /// execution.
    /// </summary>
    public class AiScoreActionsAndStoreBestInContextExecutor : AiActionExecutor<AiScoreActionsAndStoreBestInContextDescriptor>
    {
        /// <summary>
        /// SetupNextCandidate and SimulateAndScoreCandidate alternate once per candidate; Done has
        /// no case in OnUpdate, so any later update does nothing in the switch.
        /// </summary>
        enum ScoreAndExecuteBestActionState
        {
            SetupNextCandidate,
            SimulateAndScoreCandidate,
            Done,
        }

        /// <summary>
        /// Starts at -1 so the first increment in SetupNextCandidate selects index 0; GetProgress
        /// also treats the negative value as no progress.
        /// </summary>
        private int CurrentActionIndex = -1;
        /// <summary>
        /// Scores are appended in candidate order, so Scores[i] is the score of action i once that
        /// candidate has finished.
        /// </summary>
        private readonly List<float> Scores = new List<float>();
        /// <summary>
        /// -1 means no candidate has been scored yet; while it is -1 the first score is taken
        /// without comparing against BestActionScore.
        /// </summary>
        private int BestActionIndex = -1;
        private float BestActionScore = float.MinValue;

        /// <summary>
        /// Child descriptor and executor for the candidate being scored now; both are pooled and
        /// released by ReturnSimulationInstances.
        /// </summary>
        private AiSimulateAndScoreActionDescriptor SimulateAndScoreDescriptor;
        private AiSimulateAndScoreActionExecutor SimulateAndScoreActionExecutor;

        private ScoreAndExecuteBestActionState State = ScoreAndExecuteBestActionState.SetupNextCandidate;

        [Inject]
        public InstanceManager InstanceManager { private get; set; }
        [Inject]
        public AiActionExecutorFactory AiActionExecutorFactory { private get; set; }
        [Inject]
        public AiContext AiContext { private get; set; }
        [Inject]
        public PerfTracker PerfTracker { private get; set; }

        /// <summary>
        /// Gives -1 while no candidate has finished, and stays -1 for an empty action list.
        /// </summary>
        public int GetBestActionIndex()
        {
            return BestActionIndex;
        }

        /// <summary>
        /// Valid only for indices whose candidate has already been scored; any larger index falls
        /// outside the List and throws.
        /// </summary>
        public float GetScoreForActionIndex(int index)
        {
            return Scores[index];
        }

        protected override void OnUpdate()
        {
            switch (State)
            {
                case ScoreAndExecuteBestActionState.SetupNextCandidate:
                    CurrentActionIndex++;
                    // With an empty action list the first update lands here at once: 0 >= 0,
                    // BestActionIndex is still -1, and the context receives null.
                    if (CurrentActionIndex >= AiActionDescriptor.GetActionCount())
                    {
                        AiContext.BestAvailableAction = BestActionIndex >= 0
                                                        ? AiActionDescriptor.GetActionAt(BestActionIndex)
                                                        : null;
                        Done = true;
                        State = ScoreAndExecuteBestActionState.Done;
                    }
                    else
                    {
                        // Frees the previous candidate's child pair before acquiring a new one, so
                        // at most one pair is held at a time.
                        ReturnSimulationInstances();
                        // Create action lists
                        SimulateAndScoreDescriptor = InstanceManager.Acquire<
                                                     AiSimulateAndScoreActionDescriptor>(true);
                        SimulateAndScoreDescriptor.SimulatedActionDescriptor = AiActionDescriptor.GetActionAt(
                                    CurrentActionIndex
                                );
                        SimulateAndScoreDescriptor.PlayerId = AiActionDescriptor.PlayerId;
                        SimulateAndScoreDescriptor.SimulateAndScoreMainPhase = AiActionDescriptor.SimulateAndScoreMainPhase;
                        SimulateAndScoreDescriptor.SimulateAndScoreSurprisePhase = AiActionDescriptor.SimulateAndScoreSurprisePhase;
                        SimulateAndScoreDescriptor.SimulateAndScoreTargeting = AiActionDescriptor.SimulateAndScoreTargeting;
                        SimulateAndScoreDescriptor.NumTurnsToFinish = AiActionDescriptor.NumTurnsToFinish;
                        SimulateAndScoreActionExecutor = (AiSimulateAndScoreActionExecutor)AiActionExecutorFactory.CreateExecutorForDescriptor(
                                                             SimulateAndScoreDescriptor
                                                         );
                        // Opens a perf event for this candidate; it is closed in
                        // SimulateAndScoreCandidate once the child reports done, so it spans
                        // several updates.
                        PerfTracker.StartEvent(typeof(BravoNor.Core.Application.PerfCategories.AI), SimulateAndScoreDescriptor.GetType(), SimulateAndScoreDescriptor.ToDebugString());

                        State = ScoreAndExecuteBestActionState.SimulateAndScoreCandidate;
                    }
                    break;

                case ScoreAndExecuteBestActionState.SimulateAndScoreCandidate:
                    // Update the action, and determine its score.
                    SimulateAndScoreActionExecutor.UpdateAction();
                    if (SimulateAndScoreActionExecutor.IsDone())
                    {
                        PerfTracker.EndEvent();

                        // The comparison below is strict, so ties keep the earlier candidate:
                        // scores 3, 7, 7 leave BestActionIndex at 1. The first candidate is always
                        // taken, even with a score of float.MinValue.
                        var score = SimulateAndScoreActionExecutor.GetScore();
                        Scores.Add(score);
                        // If this one has the highest score so far, save its index as the best so far.
                        if (BestActionIndex == -1 || score > BestActionScore)
                        {
                            BestActionScore = score;
                            BestActionIndex = CurrentActionIndex;
                        }

                        // Move on to the next candidate or finish.
                        State = ScoreAndExecuteBestActionState.SetupNextCandidate;
                    }
                    break;
            }
        }

        public override float GetProgress()
        {
            if (Done)
            {
                return 1f;
            }

            if (CurrentActionIndex < 0)
            {
                return 0;
            }

            // Counts candidates started rather than finished: with 4 actions, progress is 0 while
            // candidate 0 runs, 0.25 during candidate 1 and 0.75 during the last, then 1 once
            // Done.
            return (float)CurrentActionIndex / (float)AiActionDescriptor.GetActionCount();
        }

        /*
         * Returns the simulation descriptor and executor to the pool for reuse
         * and clears the references to them.
         */
        private void ReturnSimulationInstances()
        {
            if (SimulateAndScoreDescriptor != null)
            {
                InstanceManager.Return(SimulateAndScoreDescriptor);
                SimulateAndScoreDescriptor = null;
            }

            if (SimulateAndScoreActionExecutor != null)
            {
                InstanceManager.Return(SimulateAndScoreActionExecutor);
                SimulateAndScoreActionExecutor = null;
            }
        }

        /// <summary>
        /// Resets all scoring state to its initial values so a reused executor starts again from
        /// the first candidate.
        /// </summary>
        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);

            // Needed because the last candidate's child pair is never released by
            // SetupNextCandidate.
            ReturnSimulationInstances();
            CurrentActionIndex = -1;
            State = ScoreAndExecuteBestActionState.SetupNextCandidate;
            BestActionIndex = -1;
            BestActionScore = float.MinValue;
            Scores.Clear();
        }
    }
}
