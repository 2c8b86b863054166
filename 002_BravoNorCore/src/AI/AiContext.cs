/*
 * Holds per-process AI state: the player this context acts for, the best action found so far, a
 * move count, and a lazily created simulation injector. The AiContext inside that injector records
 * a depth one greater than this one. For example, the live context at depth 0 spawns a simulation
 * at depth 1, which can in turn spawn one at depth 2.
 */
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using strange.extensions.injector.api;

namespace BravoNor.Core.AI {
    public class AiContext {
        [Inject]
        public IInjector Injector { private get; set; }
        [Inject]
        public AiRngProvider RngProvider { private get; set; }

        /// <summary>
        /// -1 means no player has been assigned yet. Simulation contexts get theirs from
        /// GetOrCreateSimulationInjector.
        /// </summary>
        public int PlayerId = -1;

        public AiActionDescriptor BestAvailableAction;
        public int MovesMadeSoFar;

        // We need a 'sandbox' level injector here because
        // these objects will contain RNGProviders that we
        // control independently per AI process.

        private IInjector SimulationInjector;
        private int SimulationDepth;

        /// <summary>
        /// The simulation is built only on the first call and reused afterwards. Its context's
        /// PlayerId is overwritten on every call, so the last caller's id wins.
        /// </summary>
        public virtual IInjector GetOrCreateSimulationInjector(int aiPlayerId) {
            if (SimulationInjector == null) {
                SimulationInjector = SimulatedGameSpawner.CreateSimulation(Injector,RngProvider);
                SimulationInjector.binder.GetInstance<AiContext>().SimulationDepth = SimulationDepth + 1;
            }
            SimulationInjector.binder.GetInstance<AiContext>().PlayerId = aiPlayerId;
            return SimulationInjector;
        }

        public virtual int GetSimulationDepth() {
            return SimulationDepth;
        }
    }
}
