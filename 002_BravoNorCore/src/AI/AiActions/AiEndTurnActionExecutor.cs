/*
 * Ends the AI player's turn through EndTurnService, sending one TurnEnd play per run. The first
 * update sets ServiceCallInFlight, hooks OnSuccess and OnFailure, then builds the play from a
 * pooled Play carrying the descriptor's PlayerId. Both callbacks unhook and set Done, so a failed
 * end-turn still completes the action. Returning the executor to the pool clears the flag for
 * reuse.
 */
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.AI.AiActions
{
    public class AiEndTurnActionExecutor : AiActionExecutor<AiEndTurnActionDescriptor>
    {
        [Inject] public EndTurnService EndTurnService { private get; set; }
        [Inject] public InstanceManager Instances { private get; set; }

        bool ServiceCallInFlight;

        protected override void OnUpdate()
        {
            if(!ServiceCallInFlight)
            {
                ServiceCallInFlight = true;
                // Hooked before EndTurn so a reply raised inside Process is not missed.
                Subscribe();
                EndTurn();
            }
        }

        private void EndTurn()
        {
            var endTurnPlay = Instances.Acquire<Play>();
            endTurnPlay.Type = PlayType.TurnEnd;
            endTurnPlay.PlayerId = AiActionDescriptor.PlayerId;

            EndTurnService.Process(endTurnPlay);

            Instances.Return(endTurnPlay);
        }

        void Subscribe()
        {
            EndTurnService.OnSuccess += HandleService;
            EndTurnService.OnFailure += HandleFailService;
        }

        private void HandleService()
        {
            Unsubscribe();
            ServiceCallInFlight = false;
            Done = true;
        }

        void HandleFailService(ServiceFailure failReason)
        {
            HandleService();
        }

        private void Unsubscribe()
        {
            EndTurnService.OnSuccess -= HandleService;
            EndTurnService.OnFailure -= HandleFailService;
        }

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            ServiceCallInFlight = false;
        }
    }
}
