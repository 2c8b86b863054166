/*
 * Converts effect descriptor components into effect objects. Each descriptor's ToEffect asks the
 * InstanceManager for one concrete effect type through Acquire and copies the descriptor's
 * configured fields onto it. Only some descriptors read the effectEntity argument: for a group id
 * built from its Id or, for the damage redirector, for a context component.
 * RemovableEffectDescriptor subclasses also build a paired removal effect. Buff and sun-cost
 * descriptors give both effects the same GroupId string, while the ability grant repeats its type
 * and duration instead. Descriptors keep no reference to the effects they produce, so every call
 * acquires again.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    /// <summary>
    /// Contract for components that turn stored settings into an Effect: the instance manager
    /// supplies the effect object, and effectEntity supplies per-entity data such as its Id.
    /// </summary>
    public interface EffectDescriptor : Component
    {
        Effect ToEffect(InstanceManager instances, Entity effectEntity);
    }

    /// <summary>
    /// Adds ToRemovalEffect for descriptors whose effect can be withdrawn later; each subclass
    /// decides which values tie the removal effect to the one ToEffect produced.
    /// </summary>
    public abstract class RemovableEffectDescriptor : EffectDescriptor
    {
        public abstract Effect ToEffect(InstanceManager instances, Entity effectEntity);

        /// <summary>
        /// Both this and ToEffect must receive the same entity, because the group ids that pair the
        /// two effects are built from that entity's Id.
        /// </summary>
        public abstract Effect ToRemovalEffect(InstanceManager instances, Entity effectEntity);

        /// <summary>
        /// Turns the entity Id into the group key, e.g. Id 42 gives "42"; it is protected, so only
        /// subclasses can call it.
        /// </summary>
        protected static string GroupIdOf(Entity effectEntity)
        {
            return effectEntity.Id.ToString();
        }
    }

    public class DamageEffectDescriptor : EffectDescriptor
    {
        /// <summary>
        /// Copied unchanged onto DamageEffect; nothing clamps it here, so zero or negative amounts
        /// pass through.
        /// </summary>
        public int DamageAmount;

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            DamageEffect effect = instances.Acquire<DamageEffect>();
            effect.DamageAmount = DamageAmount;
            return effect;
        }
    }

    public class DrawCardEffectDescriptor : EffectDescriptor
    {
        public int DrawAmount;

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            DrawCardAbilityEffect effect = instances.Acquire<DrawCardAbilityEffect>();
            effect.DrawAmount = DrawAmount;
            return effect;
        }
    }

    public class HealEffectDescriptor : EffectDescriptor
    {
        public int HealAmount;

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            HealEffect effect = instances.Acquire<HealEffect>();
            effect.HealAmount = HealAmount;
            return effect;
        }
    }

    public class AttackInLaneEffectDescriptor : EffectDescriptor
    {
        public int DamageAmount;

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            AttackInLaneEffect effect = instances.Acquire<AttackInLaneEffect>();
            effect.DamageAmount = DamageAmount;
            return effect;
        }
    }

    public class GainSunEffectDescriptor : EffectDescriptor
    {
        public int Amount;
        /// <summary>
        /// Copied as is; unlike the removable descriptors, this class has no method that builds a
        /// removal effect.
        /// </summary>
        public EffectDuration Duration;

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            GainSunEffect effect = instances.Acquire<GainSunEffect>();
            effect.Amount = Amount;
            effect.Duration = Duration;
            // Same string form as RemovableEffectDescriptor.GroupIdOf, written inline because that
            // helper is protected and this class does not derive from it.
            effect.GroupId = effectEntity.Id.ToString();
            return effect;
        }
    }

    public class CreateCardEffectDescriptor : EffectDescriptor
    {
        public int CardGuid;
        public bool ForceFaceDown;

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            CreateCardEffect effect = instances.Acquire<CreateCardEffect>();
            effect.CardGuid = CardGuid;
            effect.ForceFaceDown = ForceFaceDown;
            return effect;
        }
    }

    public class CreateCardFromSubsetEffectDescriptor : EffectDescriptor
    {
        /// <summary>
        /// Passed through by reference; a null Subset is not checked here.
        /// </summary>
        public string Subset;
        public bool ForceFaceDown;

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            CreateCardFromSubsetEffect effect = instances.Acquire<CreateCardFromSubsetEffect>();
            effect.Subset = Subset;
            effect.ForceFaceDown = ForceFaceDown;
            return effect;
        }
    }

    public class DrawCardFromSubsetEffectDescriptor : EffectDescriptor
    {
        public string Subset;
        public int DrawAmount;

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            DrawCardFromSubsetAbilityEffect effect = instances.Acquire<DrawCardFromSubsetAbilityEffect>();
            effect.Subset = Subset;
            effect.DrawAmount = DrawAmount;
            return effect;
        }
    }

    public class TransformIntoCardFromSubsetEffectDescriptor : EffectDescriptor
    {
        public string Subset;

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            TransformIntoCardFromSubsetEffect effect = instances.Acquire<TransformIntoCardFromSubsetEffect>();
            effect.Subset = Subset;
            return effect;
        }
    }

    public class ChargeBlockMeterEffectDescriptor : EffectDescriptor
    {
        public int ChargeAmount;

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            ChargeBlockMeterEffect effect = instances.Acquire<ChargeBlockMeterEffect>();
            effect.ChargeAmount = ChargeAmount;
            return effect;
        }
    }

    public class CreateCardInDeckEffectDescriptor : EffectDescriptor
    {
        public int CardGuid;
        /// <summary>
        /// AmountToCreate and DeckPosition reach the effect unchanged, with no range check on the
        /// count.
        /// </summary>
        public int AmountToCreate;
        public DeckPosition DeckPosition;

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            CreateCardInDeckEffect effect = instances.Acquire<CreateCardInDeckEffect>();
            effect.CardGuid = CardGuid;
            effect.AmountToCreate = AmountToCreate;
            effect.DeckPosition = DeckPosition;
            return effect;
        }
    }

    public class CanPlayFighterInSurprisePhaseEffectDescriptor : EffectDescriptor
    {
        /// <summary>
        /// There are no settings to copy, so the acquired effect is returned directly.
        /// </summary>
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<CanPlayFighterInSurprisePhaseEffect>();
        }
    }

    /// <summary>
    /// Carries no fields and also derives MarkerComponent; like the other marker-based descriptors
    /// below, it chooses only the effect type.
    /// </summary>
    public class DestroyCardEffectDescriptor : MarkerComponent, EffectDescriptor
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<DestroyCardEffect>();
        }
    }

    public class ExtraAttackEffectDescriptor : MarkerComponent, EffectDescriptor
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<ExtraAttackEffect>();
        }
    }

    public class MoveCardToLanesEffectDescriptor : MarkerComponent, EffectDescriptor
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<MoveCardToLanesEffect>();
        }
    }

    public class ReturnCardToPlayersDeckEffectDescriptor : MarkerComponent, EffectDescriptor
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<ReturnCardToPlayersDeckEffect>();
        }
    }

    public class SlowEffectDescriptor : MarkerComponent, EffectDescriptor
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<SlowEffect>();
        }
    }

    public class ReturnToHandFromPlayEffectDescriptor : MarkerComponent, EffectDescriptor
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<ReturnToHandFromPlayEffect>();
        }
    }

    public class TurnIntoGravestoneEffectDescriptor : MarkerComponent, EffectDescriptor
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<TurnIntoGravestoneEffect>();
        }
    }

    public class ShuffleGravestonesEffectDescriptor : MarkerComponent, EffectDescriptor
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            return instances.Acquire<ShuffleGravestonesEffect>();
        }
    }

    /// <summary>
    /// Takes every value from the DamageEffectRedirectorContext on effectEntity instead of from its
    /// own fields, so that component must be on the entity before ToEffect runs.
    /// </summary>
    public class DamageEffectRedirectorDescriptor : EffectDescriptor
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            DamageEffectRedirectorContext context = effectEntity.GetComponent<DamageEffectRedirectorContext>();
            RedirectedDamageEffect effect = instances.Acquire<RedirectedDamageEffect>();
            // Data goes through CopyFrom instead of being reassigned, so the effect keeps its own
            // Data object rather than pointing at the context's.
            effect.Data.CopyFrom(context.Data);
            effect.OriginalSource = context.SourceId;
            effect.LaneId = context.LaneId;
            effect.ShowParticleEffect = context.ShowParticleEffect;
            return effect;
        }
    }

    /// <summary>
    /// Applies attack and health deltas under a group id built from the entity, and removes them by
    /// that id alone.
    /// </summary>
    public class BuffEffectDescriptor : RemovableEffectDescriptor
    {
        public int AttackAmount;
        public int HealthAmount;
        public EffectDuration BuffDuration;

        public override Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            BuffEffect effect = instances.Acquire<BuffEffect>();
            // Amounts are copied with their sign, e.g. AttackAmount 2 and HealthAmount -1 give
            // deltas of 2 and -1.
            effect.AttackDelta = AttackAmount;
            effect.HealthDelta = HealthAmount;
            effect.BuffDuration = BuffDuration;
            effect.GroupId = GroupIdOf(effectEntity);
            return effect;
        }

        /// <summary>
        /// The removal effect gets only GroupId, not the amounts, so matching it to the applied
        /// buff rests on that id.
        /// </summary>
        public override Effect ToRemovalEffect(InstanceManager instances, Entity effectEntity)
        {
            RemoveBuffEffect effect = instances.Acquire<RemoveBuffEffect>();
            effect.GroupId = GroupIdOf(effectEntity);
            return effect;
        }
    }

    public class GrantAbilityEffectDescriptor : RemovableEffectDescriptor
    {
        public GrantableAbilityType GrantableAbilityType;
        public EffectDuration Duration;

        public override Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            GrantAbilityEffect effect = instances.Acquire<GrantAbilityEffect>();
            effect.GrantableAbilityType = GrantableAbilityType;
            effect.Duration = Duration;
            return effect;
        }

        /// <summary>
        /// No GroupId here: the removal effect repeats GrantableAbilityType and Duration, and those
        /// two values are the only link to the grant.
        /// </summary>
        public override Effect ToRemovalEffect(InstanceManager instances, Entity effectEntity)
        {
            RemoveGrantAbilityEffect effect = instances.Acquire<RemoveGrantAbilityEffect>();
            effect.GrantableAbilityType = GrantableAbilityType;
            effect.Duration = Duration;
            return effect;
        }
    }

    public class ModifySunCostEffectDescriptor : RemovableEffectDescriptor
    {
        public int SunCostAmount;
        public EffectDuration BuffDuration;

        public override Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            ModifySunCostEffect effect = instances.Acquire<ModifySunCostEffect>();
            effect.SunCostDelta = SunCostAmount;
            effect.BuffDuration = BuffDuration;
            // Uses the same group key scheme as BuffEffectDescriptor, so a removal built for the
            // same entity carries an equal GroupId.
            effect.GroupId = GroupIdOf(effectEntity);
            return effect;
        }

        public override Effect ToRemovalEffect(InstanceManager instances, Entity effectEntity)
        {
            RemoveModifySunCostEffect effect = instances.Acquire<RemoveModifySunCostEffect>();
            effect.GroupId = GroupIdOf(effectEntity);
            return effect;
        }
    }
}
