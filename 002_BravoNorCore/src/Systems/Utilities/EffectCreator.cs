/*
 * Builds the effects that an effect entity produces, plus the start and end effects that bracket
 * an ability's resolution. CreateEffects picks between two paths on PrimaryTargetEffectCreator: an
 * entity that already carries a PrimaryTargets component reuses those ids, and any other entity
 * has its targets searched for and chosen. Start and end effects are taken from the
 * InstanceManager pool. Each is stamped with the effect entity id and with the source card id
 * looked up through EffectEntityUtils.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class EffectCreator
    {
        [Inject] public InstanceManager Instances { private get; set; }

        [Inject] public EntityModel Model { private get; set; }

        [Inject] public EffectEntityUtils EffectEntityUtils { private get; set; }

        [Inject] public PrimaryTargetEffectCreator PrimaryTargetEffectCreator { private get; set; }

        public virtual PoolableList<Effect> CreateEffects(Entity effectEntity, EntityQueryContext context)
        {
            PrimaryTargets primaryTargets = effectEntity.GetComponent<PrimaryTargets>();

            // A stored PrimaryTargets component means the targets were fixed earlier, so the
            // target search and choice are skipped.
            if (primaryTargets != null)
            {
                return PrimaryTargetEffectCreator.CreateEffectsForPreselectedTargets(effectEntity, context, primaryTargets);
            }
            return PrimaryTargetEffectCreator.CreateEffectsForPrimaryTargets(effectEntity, context);
        }

        public virtual Effect CreateAbilityStartEffect(int effectEntityId)
        {
            Entity effectEntity = Model.GetEntityById(effectEntityId);

            // Trigger is checked before Redirector, so an entity that has both components gets the
            // triggered start effect.
            if (effectEntity.HasAnyComponents<Trigger>())
            {
                int abilityGroupId = EffectEntityUtils.GetAbilityGroupId(effectEntityId);
                int sourceCardId = EffectEntityUtils.GetSourceCardId(effectEntityId);

                TriggeredAbilityStartEffect startEffect = Instances.Acquire<TriggeredAbilityStartEffect>();
                startEffect.EffectEntityId = effectEntityId;
                startEffect.AbilityGroupId = abilityGroupId;
                startEffect.SourceId = sourceCardId;
                return startEffect;
            }
            else if (effectEntity.HasAnyComponents<Redirector>())
            {
                int abilityGroupId = EffectEntityUtils.GetAbilityGroupId(effectEntityId);
                int sourceCardId = EffectEntityUtils.GetSourceCardId(effectEntityId);

                RedirectAbilityStartEffect startEffect = Instances.Acquire<RedirectAbilityStartEffect>();
                startEffect.EffectEntityId = effectEntityId;
                startEffect.AbilityGroupId = abilityGroupId;
                startEffect.SourceId = sourceCardId;
                return startEffect;
            }

            // An entity with neither component produces no start effect, and the caller receives
            // null and must handle it.
            return null;
        }

        public virtual Effect CreateAbilityEndEffect(int effectEntityId)
        {
            int sourceCardId = EffectEntityUtils.GetSourceCardId(effectEntityId);

            // Unlike the start effects, the end effect carries no ability group id. It is always
            // the triggered type, whatever components the entity has.
            Effect endEffect = Instances.Acquire<TriggeredAbilityEndEffect>();
            endEffect.EffectEntityId = effectEntityId;
            endEffect.SourceId = sourceCardId;
            return endEffect;
        }
    }
}
