/*
 * Cancels any routed effect whose effect entity or source entity no longer qualifies. An id of -1
 * means the effect has no such entity and always passes. A missing effect entity fails; a present
 * one is then checked against its trigger condition and, if the effect has a target, against its
 * primary target filter. If that filter does not match, a Top-type additional query is tried, with
 * the additional target source as self. Effect types on the blacklist only need their effect
 * entity to exist.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Author.Effects;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using System;
using System.Collections.Generic;

namespace BravoNor.Core.Systems
{
    public static class ValidatedEffectBlackList
    {
        private static readonly List<Type> BlackListedEffects = new List<Type>()
        {
            typeof( RedirectAbilityStartEffect ),
            typeof( SelectTargetEffect ),
            typeof( TriggeredAbilityStartEffect ),
            typeof( TriggeredAbilityEndEffect ),
            typeof( ChooseTargetPhaseStartEffect ),
            typeof( ChooseTargetBlockingEffect ),
            typeof( ChooseTargetPhaseEndEffect ),
        };

        public static bool RequiresValidation(Effect effect)
        {
            // The check uses the exact runtime type, so a subclass of a listed effect type still
            // requires validation.
            return !BlackListedEffects.Contains( effect.GetType() );
        }
    }

    public class EffectValidationSystem : EffectSystem
    {
        [Inject]
        public EffectSourceValiator SourceValidator { private get; set; }

        [Inject]
        public EffectEntityValidator EffectEntityValidator { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForAllEffects(this.ProcessEffect);
        }

        private void ProcessEffect(Effect effect)
        {
            bool shouldCancel = ShouldCancel(effect);

            if( shouldCancel )
            {
                effect.Cancel();
            }
        }

        private bool ShouldCancel(Effect effect)
        {
            // The effect entity is checked before the source entity, and the first failure cancels
            // the effect.
            if(!IsValidEffectEntity(effect))
            {
                return true;
            }
            if(!IsValidSourceEntity(effect))
            {
                return true;
            }

            return false;
        }

        private bool IsValidSourceEntity(Effect effect)
        {
            return SourceValidator.HasValidSourceEntity(effect);
        }

        private bool IsValidEffectEntity(Effect effect)
        {
            return EffectEntityValidator.HasValidEffectEntity(effect);
        }
    }

    public class EffectSourceValiator
    {
        [Inject]
        public EntityModel Model { private get; set; }

        public bool HasValidSourceEntity(Effect effect)
        {
            // -1 marks an effect with no source, which counts as valid.
            if(effect.SourceId == -1)
            {
                return true;
            }

            Entity source = Model.GetEntityById( effect.SourceId );

            return source != null;
        }
    }

    public class EffectEntityValidator
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public TriggerValidator TriggerValidator { private get; set; }

        [Inject]
        public EffectTargetValidator TargetValidator { private get; set; }

        [Inject]
        public Core.Utilities.EffectEntityUtils EffectEntityUtils
        {
            private get;
            set;
        }

        public bool HasValidEffectEntity(Effect effect)
        {
            if(effect.EffectEntityId == -1)
            {
                return true;
            }

            Entity effectEntity = Model.GetEntityById( effect.EffectEntityId );

            if( effectEntity == null )
            {
                return false;
            }

            // Blacklisted effects still need an existing effect entity, but skip the trigger and
            // target checks below.
            if(!ValidatedEffectBlackList.RequiresValidation(effect))
            {
                return true;
            }

            EntityQueryContext context = CreateQueryContext(effect, effectEntity);

            bool isValid = IsValid(effectEntity, context, effect);

            // The pooled context is returned only after IsValid has used it.
            Instances.Return( context );

            return isValid;
        }

        private bool IsValid( Entity effectEntity, EntityQueryContext context, Effect effect )
        {
            // A failed trigger condition makes the effect invalid before any target checks run.
            if( !ShouldTrigger( context, effectEntity ) )
            {
                return false;
            }

            return TargetValidator.HasValidTarget( effect, effectEntity, context );
        }

        private bool ShouldTrigger(EntityQueryContext context, Entity effectEntity)
        {
            return TriggerValidator.ShouldTriggerEffect( effectEntity, context );
        }

        private EntityQueryContext CreateQueryContext(Effect effect, Entity effectEntity)
        {
            EntityQueryContext context = Instances.Acquire<EntityQueryContext>( true );
            context.EffectContext.CopyFrom( effect.Context );
            // SelfId is the card that owns the effect entity, so the trigger and filter queries
            // are evaluated from that card's point of view.
            context.SelfId = EffectEntityUtils.GetSourceCardId( effectEntity );
            return context;
        }

    }

    public class EffectTargetValidator
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public AdditionalTargetValidator AdditionalTargetValidator
        {
            private get;
            set;
        }

        public bool HasValidTarget( Effect effect, Entity effectEntity, EntityQueryContext context )
        {
            // An effect with no target passes. A target id that no longer resolves fails, even for
            // effects that do not require target validation.
            if(-1 == effect.TargetId)
            {
                return true;
            }

            Entity target = Model.GetEntityById( effect.TargetId );

            if(target == null)
            {
                return false;
            }

            if(!effect.RequiresTargetValidation) 
            {
                return true;
            }

            return IsTargetable(target, effect, effectEntity, context);
        }

        private bool IsTargetable(Entity target, Effect effect, Entity effectEntity, EntityQueryContext context)
        {
            TargetEntityFilter filter = effectEntity.GetComponent<PrimaryTargetFilter>();
            // The primary filter query is tried first; the additional validator is used only when
            // it does not match.
            return filter.Query.Matches( target, context ) || AdditionalTargetValidator.IsValidTarget(target, effect, context, filter);
        }
    }

    public class AdditionalTargetValidator
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        public bool IsValidTarget(Entity target, Effect effect, EntityQueryContext context, TargetEntityFilter filter)
        {
            bool isValid = false;
            // Only the Top additional target type is handled here; any other type leaves isValid
            // false.
            if(filter.AdditionalTargetType == AdditionalTargetType.Top)
            {
                EntityQueryContext additionalCardSource = CreateAdditionalTargetContext(effect, context);

                isValid = filter.AdditionalTargetQuery.Matches( target, additionalCardSource );
                
                Instances.Return( additionalCardSource );
            }

            return isValid;
        }

        private EntityQueryContext CreateAdditionalTargetContext(Effect effect, EntityQueryContext context)
        {
            EntityQueryContext additionalCardSource = Instances.Acquire<EntityQueryContext>( true );
            additionalCardSource.EffectContext.CopyFrom( context.EffectContext );
            // The same effect context is used, but self becomes the effect's
            // AdditionalTargetSourceId, so the additional query is judged relative to that source
            // and not to the effect's own card.
            additionalCardSource.SelfId = effect.AdditionalTargetSourceId;

            return additionalCardSource;
        }
    }
}
