/*
 * Pairs a descriptor holding a player id and target id with an executor that submits that choice
 * to SelectTargetService. On its first update the executor subscribes to the service's success and
 * failure events, then builds a pooled SELECT_TARGET Play holding the single target and processes
 * it. Either event unsubscribes both handlers and sets Done.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Core.Services;

namespace BravoNor.Core.AI.AiActions
{
    public class AiSelectTargetActionDescriptor : AiActionDescriptor
    {
        public int PlayerId = -1;
        public int TargetId = -1;

        public override System.Type GetExecutorType()
        {
            return typeof(AiSelectTargetActionExecutor);
        }

        public override string ToDebugString()
        {
            return string.Format("{{SelectTarget [{0}]}}", TargetId);
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            TargetId = -1;
        }
    }

    public class AiSelectTargetActionExecutor : AiActionExecutor<AiSelectTargetActionDescriptor>
    {
        /// <summary>
        /// Guards OnUpdate so the Play is sent only once; it stays true until a service event
        /// arrives.
        /// </summary>
        private bool ServiceCallInFlight;

        [Inject]
        public SelectTargetService SelectTargetService { private get; set; }
        [Inject]
        public InstanceManager Instances { private get; set; }

        protected override void OnUpdate()
        {
            if (!ServiceCallInFlight)
            {
                ServiceCallInFlight = true;
                // Handlers are attached before SelectTarget runs so a result raised during Process
                // is still caught.
                Subscribe();
                SelectTarget();
            }
        }

        private void SelectTarget()
        {
            var selectTargetPlay = Instances.Acquire<Play>(true);
            selectTargetPlay.Type = PlayType.SELECT_TARGET;
            selectTargetPlay.PlayerId = AiActionDescriptor.PlayerId;
            selectTargetPlay.Targets.Add(AiActionDescriptor.TargetId);
            SelectTargetService.Process(selectTargetPlay);
            // The Play goes back to the pool as soon as Process returns.
            Instances.Return(selectTargetPlay);
        }

        private void Subscribe()
        {
            SelectTargetService.OnSuccess += HandleService;
            SelectTargetService.OnFailure += HandleFailService;
        }

        /// <summary>
        /// A failure ends the action the same way as success; the reason is not used.
        /// </summary>
        private void HandleFailService(ServiceFailure reason)
        {
            HandleService();
        }

        private void HandleService()
        {
            Unsubscribe();
            ServiceCallInFlight = false;
            Done = true;
        }

        private void Unsubscribe()
        {
            SelectTargetService.OnSuccess -= HandleService;
            SelectTargetService.OnFailure -= HandleFailService;
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            ServiceCallInFlight = false;
        }
    }
}
