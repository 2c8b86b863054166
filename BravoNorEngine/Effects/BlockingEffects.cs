/*
 * Marker types that EffectCollectionProcessor treats as holding the queue until they are resolved
 * or cancelled. Two of them carry one extra field, copied after the base fields and reset on
 * return to the pool.
 */
namespace BravoNor.Engine.Effects
{
    public class MainPhaseBlockingEffect : BlockingEffect
    {
    }

    public class SurprisePhaseBlockingEffect : BlockingEffect
    {
    }

    public class MulliganPhaseBlockingEffect : BlockingEffect
    {
    }

    public class EndOfTurnBlockingEffect : BlockingEffect
    {
    }

    public class SuperblockPhaseBlockingEffect : BlockingEffect
    {
        public int DrawnCardId = -1;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            // The source must be a SuperblockPhaseBlockingEffect, or the cast throws.
            DrawnCardId = ((SuperblockPhaseBlockingEffect)source).DrawnCardId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            DrawnCardId = -1;
        }
    }

    public class ChooseTargetBlockingEffect : BlockingEffect
    {
        public TargetingPhase Phase;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            Phase = ((ChooseTargetBlockingEffect)source).Phase;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            // Pooled instances come back with Phase set to Primary.
            Phase = TargetingPhase.Primary;
        }
    }
}
