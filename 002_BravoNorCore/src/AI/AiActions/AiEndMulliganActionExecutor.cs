/*
 * Runs one end-mulligan request and reports Done when the service answers. The first OnUpdate
 * raises ServiceCallInFlight, subscribes to the service events and sends a MulliganEnd play for
 * the descriptor's player. Later updates do nothing until a callback arrives. Success and failure
 * are handled alike, so either answer finishes the action and the AI can move on even if the
 * request is rejected.
 */
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI.AiActions
{
    public class AiEndMulliganActionExecutor : AiActionExecutor<AiEndMulliganActionDescriptor>
    {
        [Inject] public EndMulliganService EndMulliganService { private get; set; }
        [Inject] public InstanceManager Instances { private get; set; }

        /// <summary>
        /// Keeps the request from being sent again while this executor waits on the service.
        /// </summary>
        bool ServiceCallInFlight;

        protected override void OnUpdate()
        {
            if (!ServiceCallInFlight)
            {
                ServiceCallInFlight = true;
                // Subscribing before Process means a reply raised during Process itself is still
                // caught.
                Subscribe();
                EndMulligan();
            }
        }

        private void EndMulligan()
        {
            var endMulliganPlay = Instances.Acquire<Play>();
            endMulliganPlay.Type = PlayType.MulliganEnd;
            endMulliganPlay.PlayerId = AiActionDescriptor.PlayerId;

            EndMulliganService.Process(endMulliganPlay);

            Instances.Return(endMulliganPlay);
        }

        private void Subscribe()
        {
            EndMulliganService.OnSuccess += HandleService;
            EndMulliganService.OnFailure += HandleFailService;
        }

        /// <summary>
        /// Unsubscribes first, so later replies from the service no longer reach this executor.
        /// </summary>
        private void HandleService()
        {
            Unsubscribe();
            ServiceCallInFlight = false;
            Done = true;
        }

        private void Unsubscribe()
        {
            EndMulliganService.OnSuccess -= HandleService;
            EndMulliganService.OnFailure -= HandleFailService;
        }

        private void HandleFailService(ServiceFailure failReason)
        {
            HandleService();
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            // Clears the flag so a reused pooled executor sends a fresh request on its first
            // update.
            ServiceCallInFlight = false;
        }
    }
}
