/*
 * Submits the descriptor's Play to PlaySuperblockCardService once, with its Type set to
 * PlaySuperblock, and marks the action Done on either success or failure. Handlers are attached
 * before Process so an immediate reply is not missed, and they are detached in HandleService.
 * ServiceCallInFlight stays set after the reply and is reset only when the executor returns to the
 * pool.
 */
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI.AiActions
{
    public class AiPlaySuperblockCardActionExecutor : AiActionExecutor<AiPlaySuperblockCardActionDescriptor>
    {
        [Inject] public PlaySuperblockCardService PlaySuperblockCardService { private get; set; }

        bool ServiceCallInFlight;

        protected override void OnUpdate()
        {
            if (!ServiceCallInFlight)
            {
                ServiceCallInFlight = true;
                Subscribe();
                // This overwrites the Type on the descriptor's own Play, not on a copy.
                AiActionDescriptor.Play.Type = PlayType.PlaySuperblock;
                PlaySuperblockCardService.Process(AiActionDescriptor.Play);
            }
        }

        private void Subscribe()
        {
            PlaySuperblockCardService.OnSuccess += HandleService;
            PlaySuperblockCardService.OnFailure += HandleFailService;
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
            PlaySuperblockCardService.OnSuccess -= HandleService;
            PlaySuperblockCardService.OnFailure -= HandleFailService;
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            ServiceCallInFlight = false;
        }
    }
}
