/*
 * Resolves a target selection for an effect entity. The chosen target ids are stored on the entity
 * as PrimaryTargets or SecondaryTargets, depending on the targeting phase. The entity's effects
 * are then created using a query context whose self id is the effect entity, and each new effect
 * copies the selecting effect's context. The new effects are added to the effect collection as one
 * group keyed by the effect entity's id. Afterwards the pooled effect list and the query context
 * are returned to the instance pool.
 */
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems {
    public class SelectTargetSystem : EffectSystem {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public EffectCreator EffectCreator { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public TriggeredEffectGrouper EffectGrouper { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router) {
            router.RegisterForEffect<SelectTargetEffect>(ProcessEffect);
        }

        public void ProcessEffect(SelectTargetEffect effect) {
            Entity effectEntity = Model.GetEntityById(effect.EffectEntityId);
            CreateEffectsForTargets(effect, effectEntity);
        }

        private void CreateEffectsForTargets(SelectTargetEffect targetEffect, Entity effectEntity) {
            List<int> targetIds = targetEffect.GetTargetsAsList();
            // Targets are stored before the effects are created, so the creator can read them from
            // the entity.
            AddTargetsToEffectEntity(targetEffect, effectEntity, targetIds);
            EntityQueryContext queryContext = targetEffect.ToEntityQueryContext(Instances);
            // Self is the effect entity, not the target, so queries inside the created effects
            // that refer to self resolve to that entity.
            queryContext.SetSelfIdFromEffectEntity(effectEntity);
            var effects = CreateEffects(targetEffect, effectEntity, queryContext);
            // All effects created for this selection form one group tied to the effect entity's
            // id.
            EffectGrouper.AddGroup(Effects, effects, effectEntity.Id);
            // The pooled list is returned after grouping, so the grouper must be finished with it
            // by then.
            Instances.Return(effects);
            Instances.Return(queryContext);
        }

        private PoolableList<Effect> CreateEffects(Effect originalEffect, Entity effectEntity, EntityQueryContext context) {
            var effects = EffectCreator.CreateEffects(effectEntity, context);
            
            for (int i = 0; i < effects.Count; i++) {
                // Each created effect inherits the selecting effect's context, so values carried
                // on that context reach the follow-up effects.
                effects[i].Context.CopyFrom(originalEffect.Context);
            }

            return effects;
        }

        private void AddTargetsToEffectEntity(SelectTargetEffect targetEffect, Entity effectEntity, IEnumerable<int> targetIds) {
            Targets component = AddTargetsForPhase(targetEffect.Phase, effectEntity);
            component.AddTargets(targetIds);
            // The lane order from the selection is carried onto the stored targets.
            component.OrderInLane = targetEffect.OrderInLane;
        }

        private Targets AddTargetsForPhase(TargetingPhase phase, Entity effectEntity) {
            // Any phase other than PRIMARY stores its targets as SecondaryTargets.
            if (phase == TargetingPhase.PRIMARY) {
                return effectEntity.AddComponent<PrimaryTargets>();
            }
            return effectEntity.AddComponent<SecondaryTargets>();
        }
    }
}
