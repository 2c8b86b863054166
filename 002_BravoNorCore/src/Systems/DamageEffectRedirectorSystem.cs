/*
 * Lets an existing effect entity take over an incoming damage effect. On each DamageEffect, the
 * candidate effect entities for the damage context are gathered and kept only if their primary
 * target filter still yields a target. The survivor with the first place in EffectEntityByIdSorter
 * order is used. The original damage is then recorded and cancelled, and the chosen entity's
 * effects are created, given a copy of the original context, and queued after the current group.
 * Pooled lists, contexts and trigger data are taken from Instances and returned to it on every
 * path.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Core.Systems;
using BravoNor.Engine;
using BravoNor.Engine.Utils;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using System.Collections.Generic;

namespace BravoNor.Core.Systems
{
    public class DamageEffectRedirectorSystem : EffectSystem
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public EffectCreator EffectCreator { private get; set; }

        [Inject]
        public EffectEntityByIdSorter EffectEntityByIdSorter { private get; set; }

        /// <summary>
        /// Unlike the other members, this property has no Inject attribute, so it must be set
        /// before ProcessEffect runs.
        /// </summary>
        public EffectEntityFinder Finder { get; set; }

        [Inject]
        public TargetEntityFinder TargetFinder { private get; set; }

        [Inject]
        public TriggeredEffectTargetScoper TargetScoper { private get; set; }

        [Inject]
        public TriggeredEffectTargetChooser TargetChooser { private get; set; }

        [Inject]
        public EffectCollection EffectCollection { private get; set; }

        [Inject]
        public History History { private get; set; }

        [Inject]
        public GameStateUtils GameStateUtils { private get; set; }

        public void RegisterEffectHandlers( EffectRouter router )
        {
            router.RegisterForEffect<DamageEffect>( this.ProcessEffect );
        }

        /// <summary>
        /// The query context built here is reused for the candidate checks and for effect creation,
        /// and is returned to the pool on both the early-exit path and the normal path.
        /// </summary>
        public void ProcessEffect(DamageEffect redirectedEffect)
        {
            EntityQueryContext originalDamageSourceContext = redirectedEffect.ToEntityQueryContext( Instances );

            PoolableList< Entity > potentialTriggers = Finder.AcquireEffectEntityList(originalDamageSourceContext);
            Entity redirectEffectEntity = SelectReplacementEffectEntity(potentialTriggers, redirectedEffect.TargetId, originalDamageSourceContext);
            // The candidate list can go back to the pool right away, because only the selected
            // Entity reference is kept.
            Instances.Return( potentialTriggers );

            // No candidate with a valid target means the damage goes ahead unchanged.
            if( redirectEffectEntity == null )
            {
                Instances.Return( originalDamageSourceContext );
                return;
            }

            // The component keeps the data of the original damage on the redirecting entity, so
            // its own effects can refer to it.
            DamageEffectRedirectorContext redirectContext = redirectEffectEntity.AddComponent<DamageEffectRedirectorContext>();

            redirectContext.FromOriginalEffect( redirectedEffect );

            int targetHealth = EntityModel.GetComponentByEntityId<Health>( redirectedEffect.TargetId ).CalculateHealth();
            // The damage is recorded with the target's current health and 0 as the third argument
            // before the original effect is cancelled.
            DamageRecorder.RecordDamage( History, redirectedEffect, 0, targetHealth );

            redirectedEffect.Cancel();

            // The candidate checks overwrote SelfId with each candidate in turn, so it is set back
            // to the chosen entity before its effects are created.
            originalDamageSourceContext.SetSelfIdFromEffectEntity( redirectEffectEntity );

            PoolableList< Effect > createdEffects = EffectCreator.CreateEffects( redirectEffectEntity, originalDamageSourceContext );

            // The ability-start effect goes first in the list, so it runs ahead of the created
            // effects.
            if( ShouldAddRedirectAbilityStart( createdEffects ) )
            {
                Effect startEffect = CreateRedirectAbilityStartEffect(redirectEffectEntity);
                createdEffects.Insert( 0, startEffect );
            }

            // Each created effect gets the original damage context, which ties the redirected
            // effects to the damage they replace.
            CopyContextData( createdEffects, originalDamageSourceContext );

            EffectCollection.AddAfterCurrentGroup( createdEffects );

            Instances.Return( createdEffects );
            Instances.Return( originalDamageSourceContext );
        }

        private static void CopyContextData(IList<Effect> createdEffects, EntityQueryContext context)
        {
            for( int i = 0; i < createdEffects.Count; i++ )
            {
                createdEffects[i].Context.CopyFrom(context);
            }
        }

        /// <summary>
        /// Returns false when any created effect is a choose-target phase effect, or when the list
        /// is empty. Otherwise it returns true.
        /// </summary>
        private bool ShouldAddRedirectAbilityStart(ICollection<Effect> createdEffects)
        {
            foreach( var effect in createdEffects )
            {
                if( GameStateUtils.IsEffectChooseTargetPhase( effect ) )
                {
                    return false;
                }
            }

            return createdEffects.Count > 0;
        }

        /// <summary>
        /// Side effect: this overwrites context.SelfId with the candidate entity. The caller
        /// depends on ProcessEffect setting it again later.
        /// </summary>
        private bool EffectEntityHasValidTargets(Entity effectEntity, EntityQueryContext context)
        {
            context.SetSelfIdFromEffectEntity( effectEntity );

            PoolableList< int > potentialTargets = TargetFinder.FindValidPrimaryTargets(effectEntity, context);
            var filter = effectEntity.GetComponent<PrimaryTargetFilter>();

            // Scoping and choosing narrow the found targets in place, so the count below reflects
            // the final choice and not just the raw query.
            TargetScoper.FilterTargets(filter, potentialTargets);
            TargetChooser.ChooseTargets(filter, potentialTargets);

            var hasValidTargets = potentialTargets.Count > 0;

            Instances.Return( potentialTargets );

            return hasValidTargets;
        }

        /// <summary>
        /// Only entities that still exist and have at least one valid target become TriggerData
        /// entries. Each entry records the original target id.
        /// </summary>
        private Entity SelectReplacementEffectEntity(IEnumerable<Entity> effectEntities, int originalTargetId, EntityQueryContext context)
        {
            PoolableList< TriggerData > triggerData = Instances.Acquire<PoolableList<TriggerData>>( true );

            foreach( var effectEntity in effectEntities )
            {
                if( !EntityModel.EntityExists(effectEntity.Id) )
                {
                    continue;
                }

                if( !EffectEntityHasValidTargets(effectEntity, context) )
                {
                    continue;
                }

                TriggerData data = Instances.Acquire<TriggerData>( true );
                data.EffectEntityId = effectEntity.Id;
                data.OriginalTargetId = originalTargetId;

                triggerData.Add( data );
            }

            if( triggerData.Count == 0 )
            {
                Instances.Return( triggerData );
                return null;
            }

            // The sorter fixes which entity wins when several qualify, and element 0 is taken.
            // With valid candidates 12 and 7, the one the sorter puts first is used.
            triggerData.Sort( EffectEntityByIdSorter );
            Entity replacementEffectEntity = EntityModel.GetEntityById(triggerData[0].EffectEntityId);

            // Every pooled TriggerData is returned, not only the winner, because just the entity
            // reference survives.
            foreach( var data in triggerData )
            {
                Instances.Return( data );
            }

            Instances.Return( triggerData );

            return replacementEffectEntity;
        }

        private Effect CreateRedirectAbilityStartEffect(Entity effectEntity)
        {
            return EffectCreator.CreateAbilityStartEffect(effectEntity.Id);
        }
    }
}
