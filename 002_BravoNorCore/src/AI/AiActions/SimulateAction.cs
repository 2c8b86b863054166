/*
 * Runs one action against a copy of the game rather than the live game. The descriptor names the
 * player and the wrapped action; over successive updates the executor builds an executor for that
 * action from the player's simulation injector, copies the injected EntityModel and
 * EffectCollection into that simulation, then updates the wrapped executor until it reports done.
 * Perf events bracket the copy and the simulated run.
 */
using BravoNor.Engine;
using BravoNor.Engine.Performance;
using static BravoNor.Core.Application.PerfCategories;
using BravoNor.Core.Services;

namespace BravoNor.Core.AI.AiActions
{
    /* Given a single action descriptor, will copy the current game state
	 * into a parallel, segregated object graph, which can then be mutated
	 * by executing the attached action.
	 */
    public class AiSimulateActionDescriptor : AiActionDescriptor
    {
        public int PlayerId = -1;
        public AiActionDescriptor SimulatedActionDescriptor;

        public override System.Type GetExecutorType()
        {
            return typeof(AiSimulateActionExecutor);
        }

        public override string ToDebugString()
        {
            string actionStr = SimulatedActionDescriptor != null ?
                               SimulatedActionDescriptor.ToDebugString() : "###";
            return string.Format("{{Simulate [{0}]}}", actionStr);
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            SimulatedActionDescriptor = null;
        }
    }

    public class AiSimulateActionExecutor : AiActionExecutor<AiSimulateActionDescriptor>
    {
        /// <summary>
        /// Empty type used only as the key for the copy step's perf event.
        /// </summary>
        private class CopyGameStateStep {}

        enum SimulateState
        {
            CreateActionExecutor,
            CopyGameState,
            Simulate,
            Done,
        }

        /// <summary>
        /// Steps run in the order CreateActionExecutor, CopyGameState, Simulate; Done has no case,
        /// so further updates do nothing.
        /// </summary>
        private SimulateState State = SimulateState.CreateActionExecutor;
        private AiActionExecutor ActionExecutor;

        [Inject]
        public SimulatedGameRunner SimulatedGameRunner { private get; set; }
        [Inject]
        public AiContext AiContext { private get; set; }
        [Inject]
        public PerfTracker PerfTracker { private get; set; }
        [Inject]
        public EntityModel EntityModel { private get; set; }
        [Inject]
        public EffectCollection EffectCollection { private get; set; }

        protected override void OnUpdate()
        {
            var simulationInjector = AiContext.GetOrCreateSimulationInjector(
                                         AiActionDescriptor.PlayerId
                                     );

            switch (State)
            {
                case SimulateState.CreateActionExecutor:
                    // The factory comes from the simulation binder, so the wrapped executor is
                    // built against the simulation's bindings rather than the ones injected into
                    // this executor.
                    var aiActionExecutorFactory = simulationInjector.binder.GetInstance<
                                                  AiActionExecutorFactory>();
                    ActionExecutor = aiActionExecutorFactory.CreateExecutorForDescriptor(
                                         AiActionDescriptor.SimulatedActionDescriptor
                                     );
                    State = SimulateState.CopyGameState;
                    break;

                case SimulateState.CopyGameState:
                    PerfTracker.StartEvent(typeof(BravoNor.Core.Application.PerfCategories.AI), typeof(CopyGameStateStep), "Copy Game State");
                    // Copies the model and effect collection injected here into the simulation, so
                    // the wrapped action changes only the copy.
                    SimulatedGameRunner.CopyGameStateTo(
                        simulationInjector,
                        EntityModel,
                        EffectCollection
                    );
                    PerfTracker.EndEvent();

                    State = SimulateState.Simulate;
                    // This event stays open across updates and is ended in the Simulate step when
                    // the wrapped executor finishes.
                    PerfTracker.StartEvent(typeof(BravoNor.Core.Application.PerfCategories.AI), AiActionDescriptor.SimulatedActionDescriptor.GetType(),
                                           AiActionDescriptor.SimulatedActionDescriptor.ToDebugString());
                    break;

                case SimulateState.Simulate:
                    ActionExecutor.UpdateAction();

                    if (ActionExecutor.IsDone())
                    {
                        Done = true;
                        State = SimulateState.Done;
                        PerfTracker.EndEvent();
                    }

                    break;
            }
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            // The wrapped executor goes to the simulation injector's InstanceManager, the same
            // injector whose factory built it, and the lookup reads PlayerId before the base reset
            // runs.
            if (ActionExecutor != null)
            {
                AiContext.GetOrCreateSimulationInjector(
                AiActionDescriptor.PlayerId)
                .binder
                .GetInstance<InstanceManager>()
                .Return(ActionExecutor);
            }
            ActionExecutor = null;

            base.HandleReturnToPool(instanceManager);
            State = SimulateState.CreateActionExecutor;
        }
    }
}
