/*
 * Submits the descriptor's Play to PlayCardService once, after forcing its Type to SpecialCard,
 * and finishes on either service callback. The Type is written into the descriptor's own Play. The
 * generator and the surprise-card executor hand this executor a deep copy, so their source Play
 * keeps its Type. ServiceCallInFlight stays set after the reply and is cleared only when the
 * executor is pooled.
 */
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI.AiActions
{
    public class AiPlayCardActionExecutor : AiActionExecutor<AiPlayCardActionDescriptor>
    {
        [Inject] public PlayCardService PlayCardService { private get; set; }

        bool ServiceCallInFlight;

        protected override void OnUpdate()
        {
            if (!ServiceCallInFlight)
            {
                ServiceCallInFlight = true;
                Subscribe();
                AiActionDescriptor.Play.Type = PlayType.SpecialCard;
                PlayCardService.Process(AiActionDescriptor.Play);
            }
        }

        private void Subscribe()
        {
            PlayCardService.OnSuccess += HandleService;
            PlayCardService.OnFailure += HandleFailService;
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
            PlayCardService.OnSuccess -= HandleService;
            PlayCardService.OnFailure -= HandleFailService;
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            ServiceCallInFlight = false;
        }
    }
}
