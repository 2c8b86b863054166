/*
 * Log records for combat results: damage, blocks, the block meter, healing, buffs and their
 * expiry, destruction, slowing, and sun gains and costs. Most carry plain values beside the base
 * source and target ids. MinHealthBlockRecord is the only one with a list, which its pool override
 * empties.
 */
using System.Collections.Generic;
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Records
{
    public class DamageRecord : Record
    {
        public int AbsoluteHealth;
        public int DamageAmount;
        public int EffectGroupId;
        public int LaneId = -1;
        public bool ShowParticleEffect;
        public bool WillKillHero;
    }

    // Damage that a hero's block cancelled.
    public class NullDamageRecord : Record
    {
        public int EffectGroupId;
        /// <summary>
        /// The cancelled hit has no amount field, only its group and lane.
        /// </summary>
        public int LaneId = -1;
    }

    public class BlockRecord : Record
    {
        public int DamageAmount;
        public int BlocksRemaining;
        public int EffectGroupId;
        public int LaneId = -1;
        public bool WillKillHero;
    }

    public class ChargeBlockMeterRecord : Record
    {
        public int PlayerId = -1;
        public int BlockMeterValue;
    }

    public class MinHealthBlockRecord : Record
    {
        public int EffectGroupId;
        public List<int> BlockerIds = new List<int>();

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            BlockerIds.Clear();
        }
    }

    public class HealRecord : Record
    {
        public int HealAmount;
    }

    public class BuffRecord : Record
    {
        public int AttackDelta;
        public int HealthDelta;
        public EffectDuration BuffDuration;
    }

    public class AttackBuffExpirationRecord : Record
    {
        /// <summary>
        /// Names the affected entity in its own field, separately from the base TargetId.
        /// </summary>
        public int EntityId = -1;
        public int AttackDelta;
    }

    public class HealthBuffExpirationRecord : Record
    {
        public int EntityId = -1;
        /// <summary>
        /// Unlike the other scalar fields, these deltas are not reset on pooling, so they must be
        /// written again on each reuse.
        /// </summary>
        public int HealthDelta;
    }

    public class DestroyCardRecord : Record
    {
        public int EffectGroupId;
    }

    public class SlowRecord : Record
    {
    }

    public class UnslowRecord : Record
    {
    }

    public class GainSunRecord : Record
    {
        public int AmountIncremented;
        public int AvailableSun;
    }

    public class SunCountIncrementedRecord : Record
    {
        public int AmountIncremented;
        public int TotalSun;
        public int PlayerId = -1;
    }

    public class SunCostDeductedRecord : Record
    {
        public int PlayerId = -1;
        public int SunAmountDeducted;
    }

    public class ModifySunCostRecord : Record
    {
        public int SunCostDelta;
        public EffectDuration BuffDuration;
    }
}
