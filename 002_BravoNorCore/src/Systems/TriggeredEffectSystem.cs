/*
 * Turns each routed effect of type T into triggered effects. The incoming effect becomes a query
 * context, and Finder supplies the effect entities that respond to it. For each entity,
 * EffectCreator builds effects, which go into TriggeredEffects paired with a TriggerData naming
 * that entity and the original target. One context is shared across the loop and its SelfId is
 * rewritten per entity. Every pooled list and the context are acquired from InstanceManager and
 * returned to it before ProcessEffect ends.
 */
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems
{
    public class TriggeredEffectSystem<T> : TriggeredEffectSystem, EffectSystem where T : Effect
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public TriggeredEffectCollection TriggeredEffects { private get; set; }

        [Inject]
        public EffectCreator EffectCreator { private get; set; }

        /// <summary>
        /// Unlike the other dependencies this property has no [Inject], so it must be assigned
        /// before the first ProcessEffect call, which dereferences it.
        /// </summary>
        public EffectEntityFinder Finder { get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<T>(ProcessEffect);
        }

        public void ProcessEffect(Effect effect)
        {
            EntityQueryContext context = effect.ToEntityQueryContext(Instances);
            PoolableList<Entity> effectEntities = Finder.AcquireEffectEntityList(context);

            CreateEffects(effectEntities, context);

            // The entity list and the context are returned only after every effect has been
            // created and has copied the context, since each of those steps reads them.
            Instances.Return(effectEntities);
            Instances.Return(context);
        }

        private void CreateEffects(IEnumerable<Entity> effectEntities, EntityQueryContext context)
        {
            foreach (Entity effectEntity in effectEntities)
            {
                // SelfId is overwritten for each effect entity with that entity's SourceId, so
                // effects created for it see their own source as self rather than the previous
                // entity's.
                context.SelfId = GetSource(effectEntity);
                CreateEffects(effectEntity, context);
            }
        }

        private static int GetSource(Entity effectEntity)
        {
            return effectEntity.GetComponent<EffectEntity>().SourceId;
        }

        private void CreateEffects(Entity effectEntity, EntityQueryContext context)
        {
            PoolableList<Effect> allEffects = EffectCreator.CreateEffects(effectEntity, context);

            // A TriggerData is acquired only when at least one effect was created, so entities
            // that produce nothing take no pooled instance.
            if (allEffects.Count > 0)
            {
                AddCreatedEffects(effectEntity, allEffects, context);
            }

            Instances.Return(allEffects);
        }

        private void AddCreatedEffects(Entity effectEntity, IEnumerable<Effect> allEffects, EntityQueryContext context)
        {
            // A single TriggerData is shared by all effects created from the same effect entity.
            TriggerData triggerData = CreateTriggerData(effectEntity, context);

            foreach (Effect effect in allEffects)
            {
                effect.Context.CopyFrom(context);
                TriggeredEffects.Add(triggerData, effect);
            }
        }

        private TriggerData CreateTriggerData(Entity effectEntity, EntityQueryContext context)
        {
            TriggerData triggerData = Instances.Acquire<TriggerData>(true);
            triggerData.EffectEntityId = effectEntity.Id;
            // The original target comes from the triggering effect's context, not from the effects
            // being created.
            triggerData.OriginalTargetId = context.TargetId;
            return triggerData;
        }
    }
}
