/*
 * Handles a mulligan play. It first checks that the mulligan phase is active and that
 * MulliganValidator accepts the play. It then queues a MulliganEffect for the chosen card,
 * resolves the current blocking effect, queues a new instance of that effect's type, and runs the
 * effect processor over the collection.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
    public class LocalMulliganService : BaseService, MulliganService
    {
        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public EffectCollectionProcessor EffectCollectionProcessor { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public MulliganValidator MulliganValidator { private get; set; }

        public override void Process(Play play)
        {
            var mulliganValidationFailure = ValidateMulligan(play);
            if (mulliganValidationFailure != ServiceFailure.None)
            {
                DispatchFailureDelegate(mulliganValidationFailure);
                return;
            }

            AddMulliganEffect(play);
            ReInsertBlockingEffect();

            EffectCollectionProcessor.ProcessEffects(Effects);
            DispatchSuccessDelegate();
        }

        private ServiceFailure ValidateMulligan(Play data)
        {
            var topEffect = Effects.Peek();
            // The phase is checked before calling MulliganValidator, so a play made outside the
            // phase reports WrongPhase without running the validator.
            if (!(topEffect is MulliganPhaseBlockingEffect))
            {
                return ServiceFailure.WrongPhase;
            }

            return MulliganValidator.ValidateMulligan(data);
        }

        private void AddMulliganEffect(Play data)
        {
            // TargetId here is the card id from the play, not the player id.
            var mulliganEffect = Instances.Acquire<MulliganEffect>();
            mulliganEffect.TargetId = data.CardId;
            Effects.AddAfterCurrentGroup(mulliganEffect);
        }

        private void ReInsertBlockingEffect()
        {
            // Runs after AddMulliganEffect. The front effect is resolved and followed by a new
            // pooled instance of its runtime type, and this method sets none of that new
            // instance's fields.
            var effect = Effects.Peek();
            effect.Resolve();

            Effect acquired = (Effect)Instances.Acquire(effect.GetType());
            Effects.AddAfterCurrentGroup(acquired);
        }
    }
}
