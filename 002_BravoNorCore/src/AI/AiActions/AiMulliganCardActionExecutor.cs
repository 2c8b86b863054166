/*
 * Sends the descriptor's mulligan Play to MulliganService once and finishes when either success or
 * failure is raised. The Play is passed as is and not returned here, because the descriptor
 * releases it. The callbacks leave ServiceCallInFlight set, so the request is not repeated before
 * the executor is pooled, where the flag is cleared.
 */
using BravoNor.Core.Services;
using BravoNor.Engine;

namespace BravoNor.Core.AI.AiActions
{
    public class AiMulliganCardActionExecutor : AiActionExecutor<AiMulliganCardActionDescriptor>
    {
        [Inject] public MulliganService MulliganService { private get; set; }

        bool ServiceCallInFlight;

        protected override void OnUpdate()
        {
            if (!ServiceCallInFlight)
            {
                ServiceCallInFlight = true;
                Subscribe();
                MulliganService.Process(AiActionDescriptor.MulliganData);
            }
        }

        private void Subscribe()
        {
            MulliganService.OnSuccess += HandleService;
            MulliganService.OnFailure += HandleFailService;
        }

        void HandleFailService(ServiceFailure reason)
        {
            HandleService();
        }

        private void HandleService()
        {
            Unsubscribe();
            Done = true;
        }

        private void Unsubscribe()
        {
            MulliganService.OnSuccess -= HandleService;
            MulliganService.OnFailure -= HandleFailService;
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            ServiceCallInFlight = false;
        }
    }
}
