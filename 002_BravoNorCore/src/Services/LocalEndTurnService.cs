/*
 * Ends a turn by resolving the blocking effect at the front of the effect collection and then
 * running the effect processor.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
    public class LocalEndTurnService : BaseService, EndTurnService
    {
        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public EffectCollectionProcessor EffectCollectionProcessor { private get; set; }

        public override void Process(Play play)
        {
            // The checks run in order. The front effect must be a BlockingEffect (else
            // WrongEffect) and must target the player making the play (else PlayerMismatch).
            // Nothing is resolved when a check fails.
            var blockingEffect = Effects.Peek() as BlockingEffect;
            if (blockingEffect == null)
            {
                DispatchFailureDelegate(ServiceFailure.WrongEffect);
                return;
            }

            if (blockingEffect.TargetId != play.PlayerId)
            {
                DispatchFailureDelegate(ServiceFailure.PlayerMismatch);
                return;
            }

            blockingEffect.Resolve();
            EffectCollectionProcessor.ProcessEffects(Effects);

            DispatchSuccessDelegate();
        }
    }
}
