/*
 * Runs an AI player's turn from a queue. StartPlay asks the generator to fill the queue, and each
 * UpdatePlay advances the action at the front through an executor made for it. An action can span
 * many updates and is dequeued only once its executor reports done. The executor and the
 * descriptor are then both handed back to the instance pool.
 */
using BravoNor.Core.AI.AiActions;
using BravoNor.Core.Services;
using BravoNor.Core.Application;
using BravoNor.Engine;
using BravoNor.Engine.Performance;

namespace BravoNor.Core.AI {
    public class AiPlayerBehaviorRunner : PlayerBehaviorRunner{
        [Inject]
        public InstanceManager Instances { private get; set; }
        [Inject]
        public AiActionQueue AiActionQueue { private get; set; }
        [Inject]
        public AiActionGenerator AiActionGenerator { private get; set; }
        [Inject]
        public AiActionExecutorFactory AiActionExecutorFactory { private get; set; }
        [Inject]
        public PerfTracker PerfTracker { private get; set; }

        private AiActionExecutor AiActionExecutor;

        public virtual void StartPlay(int playerId) {
            AiActionGenerator.EnqueueAiActions(playerId);
        }

        /// <summary>
        /// Returns false while actions remain and true once the queue is empty, so with nothing
        /// queued the very first call already reports done.
        /// </summary>
        public virtual bool UpdatePlay() {
            if (AiActionQueue.HasAction()) {
                AiActionDescriptor aiAction = AiActionQueue.PeekAction();
                // An executor is made only for a new front action. The perf event opened here
                // stays open until that action finishes.
                if (AiActionExecutor == null) {
                    PerfTracker.StartEvent(typeof(PerfCategories.AI),aiAction.GetType(), aiAction.ToDebugString());
                    AiActionExecutor = AiActionExecutorFactory.CreateExecutorForDescriptor(aiAction);

                }
                AiActionExecutor.UpdateAction();
                if (AiActionExecutor.IsDone()) {
                    // Cleared to null so the next call builds an executor for the following action
                    // instead of reusing this finished one.
                    Instances.Return(AiActionExecutor);
                    AiActionExecutor = null;
                    AiActionDescriptor dequeued = AiActionQueue.DeqeueueAction();
                    Instances.Return(dequeued);
                    PerfTracker.EndEvent();

                }
                return false;
            }
            return true;
        }
    }
}
