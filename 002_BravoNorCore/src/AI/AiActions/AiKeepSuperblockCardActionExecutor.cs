/*
 * Finishes the superblock step for the descriptor's player by sending one SuperblockEnd play to
 * EndSuperblockService. On the first update it sets ServiceCallInFlight, subscribes to the service
 * events and calls KeepSuperBlock, and later updates just wait. Either callback unsubscribes and
 * marks the action Done, so a failed request still lets the AI go on. The flag is cleared again
 * when the executor is pooled.
 */
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
namespace BravoNor.Core.AI.AiActions
{
    public class AiKeepSuperblockCardActionExecutor : AiActionExecutor<AiKeepSuperblockCardActionDescriptor>
    {
        [Inject] public EndSuperblockService EndSuperblockService { private get; set; }
        [Inject] public InstanceManager Instances { private get; set; }

        bool ServiceCallInFlight;

        protected override void OnUpdate()
        {
            if (!ServiceCallInFlight)
            {
                ServiceCallInFlight = true;
                // Subscription comes first so a reply raised synchronously from Process still
                // reaches HandleService.
                Subscribe();
                KeepSuperBlock();
            }
        }

        private void KeepSuperBlock()
        {
            var endSuperblockPlay = Instances.Acquire<Play>();
            endSuperblockPlay.Type = PlayType.SuperblockEnd;
            endSuperblockPlay.PlayerId = AiActionDescriptor.PlayerId;

            EndSuperblockService.Process(endSuperblockPlay);

            Instances.Return(endSuperblockPlay);
        }

        void Subscribe()
        {
            EndSuperblockService.OnSuccess += HandleService;
            EndSuperblockService.OnFailure += HandleFailService;
        }

        /// <summary>
        /// Failure is not told apart from success; the reason is ignored.
        /// </summary>
        void HandleFailService(ServiceFailure reason)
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
            EndSuperblockService.OnSuccess -= HandleService;
            EndSuperblockService.OnFailure -= HandleFailService;
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            ServiceCallInFlight = false;
        }
    }
}
