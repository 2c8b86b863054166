/*
 * Brings a continuous effect's targets in line with what its TargetFinder finds now. Found targets
 * not yet in ActiveTargets are added, and their application effects are queued after the current
 * group. Active targets no longer found are dropped, and removal effects with target validation
 * off join the current group. ApplyEffects calls FindTargets twice, once for the new targets and
 * once for the removals. The ActiveTargets component is the state both passes read and change.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems.Utilities
{
    public class ContinuousEffectApplier
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectDescriptorConverter DescriptorConverter { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public TargetEntityFinder TargetFinder { protected get; set; }

        public void ApplyEffects(Entity continuousEffect, EntityQueryContext context, int sourceId)
        {
            // Must run before AddActiveTargets. Otherwise the targets just found would already be
            // active and would be subtracted, leaving nothing new.
            PoolableList<int> newTargetIds = FindNewTargetIds(continuousEffect, context);
            AddActiveTargets(continuousEffect, newTargetIds);

            // Runs after the active list is extended. Targets just added are among the found
            // targets, so they are never selected for removal. Example: active {1,2} and found
            // {2,3} give new {3}, then active {1,2,3}, then toRemove {1}, ending with active
            // {2,3}.
            PoolableList<int> toRemove = FindTargetIdsToRemove(continuousEffect, context);
            RemoveActiveTargets(continuousEffect, toRemove);

            // In that example, application effects are made for target 3 and removal effects for
            // target 1.
            CreateAndAddEffects(continuousEffect, newTargetIds, sourceId, toRemove);

            Instances.Return(newTargetIds);
            Instances.Return(toRemove);
        }

        private void AddActiveTargets(Entity continuousEffect, IEnumerable<int> targetIds)
        {
            var activeTargets = continuousEffect.GetComponent<ActiveTargets>();

            foreach (int targetId in targetIds)
            {
                // The Contains check keeps TargetIds free of duplicate ids.
                if (!activeTargets.TargetIds.Contains(targetId))
                {
                    activeTargets.TargetIds.Add(targetId);
                }
            }
        }

        private void RemoveActiveTargets(Entity continuousEffect, IEnumerable<int> targetIds)
        {
            var activeTargets = continuousEffect.GetComponent<ActiveTargets>();

            foreach (int targetId in targetIds)
            {
                if (activeTargets.TargetIds.Contains(targetId))
                {
                    activeTargets.TargetIds.Remove(targetId);
                }
            }
        }

        private void CreateAndAddEffects(Entity continuousEffect,
           PoolableList<int> targetIds, int sourceId, PoolableList<int> toRemove)
        {
            AddApplicationEffects(continuousEffect, targetIds, sourceId);
            AddRemovalEffects(continuousEffect, sourceId, toRemove);
        }

        private void AddApplicationEffects(Entity continuousEffect, 
            PoolableList<int> targetIds, int sourceId)
        {
            // The converter is called once per EffectDescriptor component, and each call yields
            // effects for every new target.
            PoolableList<Component> descriptors = continuousEffect.GetComponents<EffectDescriptor>();

            foreach (EffectDescriptor descriptor in descriptors)
            {
                PoolableList<Effect> effects = DescriptorConverter
                    .CreateEffectsForTargets(descriptor, targetIds, sourceId, continuousEffect);
                // Application effects go after the current group, while removal effects are added
                // to the current group itself.
                QueueApplicationEffects(effects);
                Instances.Return(effects);
            }

            Instances.Return(descriptors);
        }

        private void AddRemovalEffects(Entity continuousEffect, int sourceId, PoolableList<int> targetIds)
        {
            PoolableList<Component> removableDescriptors = continuousEffect
                .GetComponents<RemovableEffectDescriptor>();

            foreach (RemovableEffectDescriptor descriptor in removableDescriptors)
            {
                PoolableList<Effect> removalEffects = CreateRemovalEffects(
                    continuousEffect, sourceId, targetIds, descriptor);

                Effects.AddToCurrentGroup(removalEffects);
                Instances.Return(removalEffects);
            }

            Instances.Return(removableDescriptors);
        }

        private PoolableList<Effect> CreateRemovalEffects(Entity continuousEffect, 
            int sourceId, IEnumerable<int> targetIds, RemovableEffectDescriptor descriptor)
        {
            PoolableList<Effect> removalEffects = DescriptorConverter
                .CreateRemovalEffectsForTargets(descriptor, targetIds, sourceId, continuousEffect);

            // Validation is turned off on every removal effect. The targets involved are exactly
            // those that no longer satisfy the finder.
            for (int i = 0; i < removalEffects.Count; ++i)
            {
                removalEffects[i].RequiresTargetValidation = false;
            }

            return removalEffects;
        }

        private PoolableList<int> FindNewTargetIds(Entity continuousEffect, EntityQueryContext context)
        {
            var activeTargets = continuousEffect.GetComponent<ActiveTargets>();
            // FindTargets hands back a pooled list. It becomes this method's result after every
            // active id is stripped from it.
            PoolableList<int> targetIds = TargetFinder.FindTargets(continuousEffect, context);

            foreach (int activeTargetId in activeTargets.TargetIds)
            {
                targetIds.Remove(activeTargetId);
            }

            return targetIds;
        }

        private PoolableList<int> FindTargetIdsToRemove(Entity continuousEffect, EntityQueryContext context)
        {
            // A fresh pooled list that the caller must return.
            PoolableList<int> toRemove = Instances.Acquire<PoolableList<int>>(true);
            var activeTargets = continuousEffect.GetComponent<ActiveTargets>();
            // A second, independent FindTargets call whose list is returned here, after the
            // comparison.
            PoolableList<int> newTargetIds = TargetFinder.FindTargets(continuousEffect, context);

            foreach (int activeTargetId in activeTargets.TargetIds)
            {
                if (!newTargetIds.Contains(activeTargetId))
                {
                    toRemove.Add(activeTargetId);
                }
            }
            
            Instances.Return(newTargetIds);

            return toRemove;
        }
        
        private void QueueApplicationEffects(IEnumerable<Effect> effects)
        {
            foreach (Effect effect in effects)
            {
                Effects.AddAfterCurrentGroup(effect);
            }
        }
    }
}
