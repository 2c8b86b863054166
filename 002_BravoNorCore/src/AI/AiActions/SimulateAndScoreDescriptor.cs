/*
 * Scores one candidate action by playing it out in the simulation. The descriptor carries the
 * candidate, player id, three phase flags and a turn count. The executor first creates two pooled
 * children: a simulate-action pair that copies the live game and applies the candidate, and a
 * run-simulation pair that pumps the simulated game forward. It updates the first to completion,
 * then the second, then scores the simulated state for the player, resets the simulation and sets
 * Done. The children go back to the pool when this executor does.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Performance;

namespace BravoNor.Core.AI.AiActions
{
    public class AiSimulateAndScoreActionDescriptor : AiActionDescriptor
    {
        public int PlayerId = -1;
        public AiActionDescriptor SimulatedActionDescriptor;
        public bool SimulateAndScoreMainPhase;
        public bool SimulateAndScoreSurprisePhase;
        public bool SimulateAndScoreTargeting;
        public int NumTurnsToFinish;

        public override System.Type GetExecutorType()
        {
            return typeof(AiSimulateAndScoreActionExecutor);
        }

        public override string ToDebugString()
        {
            string actionStr = SimulatedActionDescriptor != null ?
                               SimulatedActionDescriptor.ToDebugString() : "###";
            return string.Format("{{SimulateAndScore [{0}]}}", actionStr);
        }

        /// <summary>
        /// Clears every field so a reused descriptor carries no candidate, player or flags from its
        /// last use.
        /// </summary>
        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            SimulatedActionDescriptor = null;
            PlayerId = -1;
            SimulateAndScoreMainPhase = SimulateAndScoreSurprisePhase = SimulateAndScoreTargeting = false;
            NumTurnsToFinish = 0;
        }
    }

    /*
     * The number of turns that the game simulates forward is capped, so that
     * it can finish in a reasonable amount of time and not run forever.
     */
    public class AiSimulateAndScoreActionExecutor : AiActionExecutor<AiSimulateAndScoreActionDescriptor>
    {
        /// <summary>
        /// Empty types used only as keys for the scoring and reset perf events.
        /// </summary>
        private class ScoreGameStateStep {}

        private class ResetGameStateStep {}
        enum SimulateAndScoreState
        {
            CreateExecutor,
            SimulateAction,
            SimulateToStableState,
            ScoreGameState,
        }

        /// <summary>
        /// Holds the last computed score; GetScore is meaningful only once IsDone is true, and a
        /// pool reset sets it back to 0.
        /// </summary>
        private float Score;
        private SimulateAndScoreState State = SimulateAndScoreState.CreateExecutor;
        private AiSimulateActionDescriptor AiSimulateActionDescriptor;
        private AiSimulateActionExecutor AiSimulateActionExecutor;
        private AiRunSimulationActionDescriptor AiRunSimulationActionDescriptor;
        private AiRunSimulationActionExecutor AiRunSimulationActionExecutor;

        [Inject]
        public AiContext AiContext { private get; set; }
        [Inject]
        public SimulatedGameRunner SimulatedGameRunner { private get; set; }
        [Inject]
        public InstanceManager InstanceManager { private get; set; }
        [Inject]
        public AiActionExecutorFactory AiActionExecutorFactory { private get; set; }
        [Inject]
        public PerfTracker PerfTracker { private get; set; }

        public virtual float GetScore()
        {
            return Score;
        }

        protected override void OnUpdate()
        {
            switch (State)
            {
                case SimulateAndScoreState.CreateExecutor:
                    // Both child pairs are created in this single update, but the run-simulation
                    // child is not updated until the simulate-action child has finished.
                    AiSimulateActionDescriptor = InstanceManager.Acquire<AiSimulateActionDescriptor>(true);
                    AiSimulateActionDescriptor.SimulatedActionDescriptor = AiActionDescriptor.SimulatedActionDescriptor;
                    AiSimulateActionDescriptor.PlayerId = AiActionDescriptor.PlayerId;
                    AiSimulateActionExecutor = (AiSimulateActionExecutor)AiActionExecutorFactory.CreateExecutorForDescriptor(AiSimulateActionDescriptor);
                    // Opened here and ended when the simulate-action child finishes, so it spans
                    // that child's updates.
                    PerfTracker.StartEvent(typeof(BravoNor.Core.Application.PerfCategories.AI), AiSimulateActionDescriptor.GetType(), AiSimulateActionDescriptor.ToDebugString());


                    AiRunSimulationActionDescriptor = InstanceManager.Acquire<AiRunSimulationActionDescriptor>(true);
                    AiRunSimulationActionDescriptor.PlayerId = AiActionDescriptor.PlayerId;
                    AiRunSimulationActionDescriptor.SimulateAndScoreMainPhase = AiActionDescriptor.SimulateAndScoreMainPhase;
                    // SimulateAndScoreTargeting feeds the run-simulation field named
                    // SimulateAndScoreSelectTargets.
                    AiRunSimulationActionDescriptor.SimulateAndScoreSelectTargets = AiActionDescriptor.SimulateAndScoreTargeting;
                    AiRunSimulationActionDescriptor.SimulateAndScoreSurprisePhase = AiActionDescriptor.SimulateAndScoreSurprisePhase;
                    // With a value of 2 the run-simulation executor lets play continue past the
                    // first end of turn and stops at the second; with 0 it stops as soon as no
                    // choose-target block is waiting.
                    AiRunSimulationActionDescriptor.NumTurnsToFinish = AiActionDescriptor.NumTurnsToFinish;
                    AiRunSimulationActionExecutor = (AiRunSimulationActionExecutor)AiActionExecutorFactory.CreateExecutorForDescriptor(AiRunSimulationActionDescriptor);

                    State = SimulateAndScoreState.SimulateAction;
                    break;

                case SimulateAndScoreState.SimulateAction:
                    AiSimulateActionExecutor.UpdateAction();

                    if (AiSimulateActionExecutor.IsDone())
                    {
                        // Closes the simulate-action event and opens one covering the
                        // run-simulation phase.
                        State = SimulateAndScoreState.SimulateToStableState;
                        PerfTracker.EndEvent();
                        PerfTracker.StartEvent(typeof(BravoNor.Core.Application.PerfCategories.AI), AiRunSimulationActionDescriptor.GetType(),
                                               AiRunSimulationActionDescriptor.ToDebugString());
                    }
                    break;

                case SimulateAndScoreState.SimulateToStableState:
                    AiRunSimulationActionExecutor.UpdateAction();

                    if (AiRunSimulationActionExecutor.IsDone())
                    {
                        State = SimulateAndScoreState.ScoreGameState;
                        PerfTracker.EndEvent();
                    }

                    break;

                case SimulateAndScoreState.ScoreGameState:
                    PerfTracker.StartEvent(typeof(BravoNor.Core.Application.PerfCategories.AI), typeof(ScoreGameStateStep), "Score Game State");
                    // Scoring and reset happen in one update; the reset has to follow
                    // ScoreGameState so the score is read from the simulated state the run left
                    // behind.
                    var simulationInjector = AiContext.GetOrCreateSimulationInjector(
                                                 AiActionDescriptor.PlayerId
                                             );
                    Score = SimulatedGameRunner.ScoreGameState(
                                simulationInjector,
                                AiActionDescriptor.PlayerId
                            );
                    PerfTracker.EndEvent();
                    PerfTracker.StartEvent(typeof(BravoNor.Core.Application.PerfCategories.AI), typeof(ResetGameStateStep), "Reset Game State");
                    SimulatedGameRunner.ResetGameState(simulationInjector);
                    PerfTracker.EndEvent();
                    Done = true;
                    break;
            }
        }

        /// <summary>
        /// Returns the four pooled children through the InstanceManager passed in and nulls each
        /// reference, so a repeated return finds nothing to hand back.
        /// </summary>
        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);

            if (AiSimulateActionDescriptor != null)
            {
                instanceManager.Return(AiSimulateActionDescriptor);
                AiSimulateActionDescriptor = null;
            }

            if (AiSimulateActionExecutor != null)
            {
                instanceManager.Return(AiSimulateActionExecutor);
                AiSimulateActionExecutor = null;
            }

            if (AiRunSimulationActionDescriptor != null)
            {
                instanceManager.Return(AiRunSimulationActionDescriptor);
                AiRunSimulationActionDescriptor = null;
            }

            if (AiRunSimulationActionExecutor != null)
            {
                instanceManager.Return(AiRunSimulationActionExecutor);
                AiRunSimulationActionExecutor = null;
            }

            Score = 0;
            State = SimulateAndScoreState.CreateExecutor;
        }
    }
}
