/*
 * Plain data effects for gaining sun, changing or removing a sun-cost change, and charging the
 * block meter. Each class copies its own fields after the base copy in DeepCopyFrom and resets
 * them after the base reset in HandleReturnToPool. ModifySunCostEffect and
 * RemoveModifySunCostEffect both carry a GroupId string. The reset values equal the field defaults
 * of a new instance, so an instance reused from the pool starts out like a fresh one.
 */
namespace BravoNor.Engine.Effects
{
    public class GainSunEffect : Effect
    {
        public int Amount;
        public EffectDuration Duration;
        public string GroupId;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (GainSunEffect)source;
            Amount = other.Amount;
            Duration = other.Duration;
            // GroupId is a string, and strings are immutable, so copy and source can share the
            // same string object.
            GroupId = other.GroupId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            Amount = 0;
            // EndOfTurn is 0, the default of a fresh enum field; Instant and Turn are the same
            // value.
            Duration = EffectDuration.EndOfTurn;
            GroupId = null;
        }
    }

    public class ModifySunCostEffect : Effect
    {
        public int SunCostDelta;
        public EffectDuration BuffDuration;
        public string GroupId;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (ModifySunCostEffect)source;
            SunCostDelta = other.SunCostDelta;
            BuffDuration = other.BuffDuration;
            GroupId = other.GroupId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            SunCostDelta = 0;
            // BuffDuration resets to 0 like Duration in GainSunEffect, so Instant, Turn and
            // UntilEndOfTurn all read back as this value.
            BuffDuration = EffectDuration.EndOfTurn;
            GroupId = null;
        }
    }

    public class RemoveModifySunCostEffect : Effect
    {
        /// <summary>
        /// This effect carries only a GroupId and no amount.
        /// </summary>
        public string GroupId;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            GroupId = ((RemoveModifySunCostEffect)source).GroupId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            GroupId = null;
        }
    }

    public class ChargeBlockMeterEffect : Effect
    {
        public int ChargeAmount;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            ChargeAmount = ((ChargeBlockMeterEffect)source).ChargeAmount;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            // Cleared like the other amounts, so a reused instance charges nothing until set.
            ChargeAmount = 0;
        }
    }
}
