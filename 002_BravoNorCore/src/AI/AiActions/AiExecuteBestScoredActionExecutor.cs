/*
 * Runs whatever action AiContext holds as BestAvailableAction, creating a sub-executor for it on
 * the first update and driving it on later ones. Each update checks IsDone before calling
 * UpdateAction, so completion is seen one update after the sub-action finishes. At that point
 * MovesMadeSoFar grows by one and the timing event closes. The sub-executor stays owned by this
 * executor until it is returned to the pool.
 */
using BravoNor.Engine;
using BravoNor.Engine.Performance;

namespace BravoNor.Core.AI.AiActions
{
    public class AiExecuteBestScoredActionExecutor : AiActionExecutor<AiExecuteBestScoredActionDescriptor>
    {
        [Inject] public AiContext AiContext { private get; set; }
        [Inject] public AiActionExecutorFactory AiActionExecutorFactory { private get; set; }
        [Inject] public PerfTracker PerfTracker { private get; set; }

        private AiActionExecutor AiActionExecutor;

        protected override void OnUpdate()
        {
            if (!Done)
            {
                if (AiActionExecutor == null)
                {
                    AiActionExecutor = AiActionExecutorFactory.CreateExecutorForDescriptor(AiContext.BestAvailableAction);
                    // The timing event is named after the chosen action's type and debug string.
                    PerfTracker.StartEvent(typeof(BravoNor.Core.Application.PerfCategories.AI), AiContext.BestAvailableAction.GetType(), AiContext.BestAvailableAction.ToDebugString());
                }

                if (AiActionExecutor.IsDone())
                {
                    AiContext.MovesMadeSoFar++;
                    PerfTracker.EndEvent();
                    Done = true;
                }
                else
                {
                    AiActionExecutor.UpdateAction();
                }
            }
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            // This is where the sub-executor is released; the null check covers an executor pooled
            // before its first update.
            if (AiActionExecutor != null) instanceManager.Return(AiActionExecutor);
            AiActionExecutor = null;
        }
    }
}
