using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Core.Services;

namespace BravoNor.Core.AI.AiActions
{
    /* This action will pump the simulated game until a stable state is reached:
		 * - A choose target block is waiting for input
		 * - The players are at the start of a turn waiting for input.
		 */
    public class AiRunSimulationActionExecutor : AiActionExecutor<AiRunSimulationActionDescriptor>
    {
        enum PumpSimulationState
        {
            Start,
            SimulateThroughChooseTargetBlockingEffects,
            SimulateThroughTurns,
            Reset,
        }

        private PumpSimulationState State = PumpSimulationState.Start;
        private bool SimulationAiRunning;
        private int TurnsFinished = 0;

        [Inject]
        public AiContext AiContext { private get; set; }
        [Inject]
        public SimulatedGameRunner SimulatedGameRunner { private get; set; }

        protected override void OnUpdate()
        {
            var simulationInjector = AiContext.GetOrCreateSimulationInjector(
                                         AiActionDescriptor.PlayerId
                                     );
            var simulationEffectCollection = simulationInjector.binder.GetInstance<EffectCollection>();

            if (SimulationAiRunning)
            {
                // If we have the AI running, just view it as a black box, asking it to update until it
                // reports that it is done.
                var aiDone = simulationInjector.binder
                             .GetInstance<PlayerBehaviorRunner>()
                             .UpdatePlay();

                // Keep running until the AI is done.
                SimulationAiRunning = !aiDone;
                return;
            }

            switch (State)
            {
                case PumpSimulationState.Start:
                    // Reset move count on each simulation.
                    simulationInjector.binder.GetInstance<AiContext>().MovesMadeSoFar = 0;

                    // Setup strategies forcing AI to use predefined booleans.
                    SimulatedGameRunner.ConfigureSimulationStrategyDeciderForRecursion(
                        simulationInjector,
                        AiActionDescriptor.PlayerId,
                        AiActionDescriptor.SimulateAndScoreMainPhase,
                        AiActionDescriptor.SimulateAndScoreSurprisePhase,
                        AiActionDescriptor.SimulateAndScoreSelectTargets
                    );

                    State = PumpSimulationState.SimulateThroughChooseTargetBlockingEffects;
                    break;

                case PumpSimulationState.SimulateThroughChooseTargetBlockingEffects:
                    // If the next effect is a choose target block, run the AI to generate a
                    // decision.
                    if (simulationEffectCollection.Peek() is ChooseTargetBlockingEffect)
                    {
                        simulationInjector.binder
                        .GetInstance<PlayerBehaviorRunner>()
                        .StartPlay(AiActionDescriptor.PlayerId);
                        SimulationAiRunning = true;
                    }
                    else
                    {
                        State = PumpSimulationState.SimulateThroughTurns;
                    }
                    break;

                case PumpSimulationState.SimulateThroughTurns:
                    if (TurnsFinished >= AiActionDescriptor.NumTurnsToFinish)
                    {
                        State = PumpSimulationState.Reset;
                        break;
                    }

                    // Advance the game at an effect level until a loss or the end of a turn is reached.
                    var nextEffect = simulationEffectCollection.Peek();
                    var atHumanTurnStart = nextEffect is LoseEffect || nextEffect is EndOfTurnBlockingEffect;

                    if (!atHumanTurnStart)
                    {
                        // Process next effect.
                        simulationInjector.binder
                        .GetInstance<PlayerBehaviorRunner>()
                        .StartPlay(AiActionDescriptor.PlayerId);
                        SimulationAiRunning = true;
                    }
                    else
                    {
                        TurnsFinished++;

                        // Let the AI move past the end of the turn so the next turn is simulated.
                        if (nextEffect is EndOfTurnBlockingEffect && TurnsFinished < AiActionDescriptor.NumTurnsToFinish)
                        {
                            simulationInjector.binder
                            .GetInstance<PlayerBehaviorRunner>()
                            .StartPlay(AiActionDescriptor.PlayerId);
                            SimulationAiRunning = true;
                        }
                    }
                    break;

                case PumpSimulationState.Reset:
                    SimulatedGameRunner.ClearSimulationStrategyDeciderOverrides(simulationInjector);
                    Done = true;
                    break;
            }
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);

            SimulationAiRunning = false;
            State = PumpSimulationState.Start;
            TurnsFinished = 0;
        }
    }
}
