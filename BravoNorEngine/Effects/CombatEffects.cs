/*
 * Damage, healing, buff, attack and ability-grant effects. DamageEffect keeps its amount in the
 * shared Data values rather than in a field, so the base DeepCopyFrom and HandleReturnToPool
 * already copy and clear it, and an unset amount reads as 0. RedirectedDamageEffect extends
 * DamageEffect and RemoveGrantAbilityEffect extends GrantAbilityEffect. Their overrides chain
 * through the parent, but EffectRouter compares exact runtime types, so a handler registered for
 * the parent does not receive them. Every other override copies the base fields, then its own, and
 * resets them to their initializer values.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Effects
{
    public class DamageEffect : Effect
    {
        // Kept in Data: a redirect carries only the Data of the damage it takes over.
        public int DamageAmount
        {
            // Setting 5 stores Data[(int)EffectValue.Damage] = 5, which ToEntityQueryContext then
            // copies into the query context.
            get { return Data.GetValue((int)EffectValue.Damage); }
            set { Data.SetValue((int)EffectValue.Damage, value); }
        }
        /// <summary>
        /// -1 when no lane is given.
        /// </summary>
        public int LaneId = -1;
        public bool ShowParticleEffect;
        public bool WillKillHero;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (DamageEffect)source;
            LaneId = other.LaneId;
            ShowParticleEffect = other.ShowParticleEffect;
            WillKillHero = other.WillKillHero;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            LaneId = -1;
            ShowParticleEffect = false;
            WillKillHero = false;
        }
    }

    // Damage redirected to a new target; RedirectedDamageEffectSystem re-deals it from OriginalSource.
    public class RedirectedDamageEffect : DamageEffect
    {
        public int OriginalSource = -1;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            // This chains through DamageEffect's copy, so the lane, particle and hero-kill flags
            // come along as well.
            base.DeepCopyFrom(source, instances);
            OriginalSource = ((RedirectedDamageEffect)source).OriginalSource;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            OriginalSource = -1;
        }
    }

    public class HealEffect : Effect
    {
        /// <summary>
        /// A plain field, unlike DamageEffect.DamageAmount: it is not in Data, so
        /// ToEntityQueryContext does not pass it on.
        /// </summary>
        public int HealAmount;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            HealAmount = ((HealEffect)source).HealAmount;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            HealAmount = 0;
        }
    }

    public class BuffEffect : Effect
    {
        public int AttackDelta;
        public int HealthDelta;
        public EffectDuration BuffDuration;
        public string GroupId;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (BuffEffect)source;
            AttackDelta = other.AttackDelta;
            HealthDelta = other.HealthDelta;
            BuffDuration = other.BuffDuration;
            // The string is copied by reference and is null after a reset.
            GroupId = other.GroupId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            AttackDelta = 0;
            HealthDelta = 0;
            // EndOfTurn is the reset duration here and in GrantAbilityEffect.
            BuffDuration = EffectDuration.EndOfTurn;
            GroupId = null;
        }
    }

    public class RemoveBuffEffect : Effect
    {
        public string GroupId;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            GroupId = ((RemoveBuffEffect)source).GroupId;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            GroupId = null;
        }
    }

    public class SlowEffect : Effect
    {
    }

    public class UnslowEffect : Effect
    {
    }

    // TargetId is the attacking fighter when AttackAsFighter, otherwise the lane attacked in.
    public class AttackInLaneEffect : Effect
    {
        public bool AttackAsFighter;
        /// <summary>
        /// Separate from DamageEffect.DamageAmount: a plain field, not stored in Data.
        /// </summary>
        public int DamageAmount;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (AttackInLaneEffect)source;
            AttackAsFighter = other.AttackAsFighter;
            DamageAmount = other.DamageAmount;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            AttackAsFighter = false;
            DamageAmount = 0;
        }
    }

    public class ExtraAttackEffect : Effect
    {
    }

    public class DestroyCardEffect : Effect
    {
    }

    public class GrantAbilityEffect : Effect
    {
        public GrantableAbilityType GrantableAbilityType;
        public EffectDuration Duration;

        public override void DeepCopyFrom(Effect source, InstanceManager instances)
        {
            base.DeepCopyFrom(source, instances);
            var other = (GrantAbilityEffect)source;
            GrantableAbilityType = other.GrantableAbilityType;
            Duration = other.Duration;
        }

        public override void HandleReturnToPool(InstanceManager instances)
        {
            base.HandleReturnToPool(instances);
            // default(GrantableAbilityType) is the enum's zero value.
            GrantableAbilityType = default(GrantableAbilityType);
            Duration = EffectDuration.EndOfTurn;
        }
    }

    /// <summary>
    /// Inherits the ability type and duration, with the parent's copy and reset, but is routed only
    /// to handlers for this exact type.
    /// </summary>
    public class RemoveGrantAbilityEffect : GrantAbilityEffect
    {
    }
}
