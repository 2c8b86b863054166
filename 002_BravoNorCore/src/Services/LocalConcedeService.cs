/*
 * Handles a concede play locally. A concede validator is taken from the instance pool, and the
 * play is checked against it. On failure, only the first reported failure is dispatched. On
 * success, a concede effect targeting the playing player is put into the effect queue through its
 * interrupt path, the queue is processed straight away, and success is dispatched. The validator
 * and the failure list are both returned to the pool before Process ends.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
    public class LocalConcedeService : BaseService, ConcedeService
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public EffectCollectionProcessor EffectsProcessor { private get; set; }

        [Inject]
        public ValidatorFactory ValidatorFactory { private get; set; }

        public override void Process(Play play)
        {
            var validator = ValidatorFactory.CreateConcedeValidator();

            ValidatePlay(play, validator);

            Instances.Return(validator);
        }

        void ValidatePlay(Play play, Validator validator)
        {
            var failures = Instances.Acquire<PoolableList<ServiceFailure>>(false);

            if (!validator.Validate(play, failures))
            {
                DispatchFailureDelegate(failures[0]);
            }
            else
            {
                SimulatePlay(play);
            }
            // The list is returned after either branch, so no failure entry may be kept past this
            // call.
            Instances.Return(failures);
        }

        void SimulatePlay(Play play)
        {
            AddConcedeEffect(play.PlayerId);
            EffectsProcessor.ProcessEffects(Effects);
            DispatchSuccessDelegate();
        }

        void AddConcedeEffect(int playerId)
        {
            var concedeEffect = Instances.Acquire<ConcedeEffect>();
            concedeEffect.TargetId = playerId;
            Effects.InterruptQueue(concedeEffect);
        }
    }
}
