/*
 * Withdraws the effects a card's continuous effects have applied. For each effect-entity id in the
 * card's EffectEntities, the entity is looked up. If it has active targets, one removal effect is
 * queued after the current group for each pair of target and RemovableEffectDescriptor, and the
 * ActiveTargets list is then cleared. Each removal effect takes its source from the effect
 * entity's SourceId and has target validation turned off.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems.Utilities
{
	public class ContinuousEffectRemover
	{
		[Inject]
		public InstanceManager Instances
		{
			private get;
			set;
		}

		[Inject]
		public EffectCollection Effects
		{
			private get;
			set;
		}

        [Inject]
        public EntityModel Model
        {
            private get;
            set;
        }

		public virtual void RemoveContinuousEffects(Entity card)
		{
		    var effectEntities = card.GetComponent<EffectEntities>();

            // Cards without an EffectEntities component have nothing to remove.
            if (effectEntities == null)
            {
                return;
            }

		    foreach (int entityId in effectEntities.EntityIds)
		    {
		        Entity effectEntity = Model.GetEntityById(entityId);
		        RemoveActiveEffects(effectEntity);
		    }
		}

		public void RemoveActiveEffects(Entity continuousEffect)
		{
			var activeTargets = continuousEffect.GetComponent<ActiveTargets>();

		    // Returns early when there is no ActiveTargets or the list is empty, so no descriptors
		    // are fetched for nothing.
		    if (activeTargets == null || activeTargets.TargetIds.Count == 0)
		    {
		        return;
		    }

            PoolableList<Component> removableEffectDescriptors = 
                continuousEffect.GetComponents<RemovableEffectDescriptor>();

		    AddRemovalEffects(continuousEffect, removableEffectDescriptors, activeTargets);

            Instances.Return(removableEffectDescriptors);
			// Cleared only after the removal effects are built, because AddRemovalEffects iterates
			// this same list. Clearing first would queue nothing.
			activeTargets.TargetIds.Clear();
		}

		private void AddRemovalEffects(Entity continuousEffect, 
            PoolableList<Component> removableEffectDescriptors, ActiveTargets activeTargets)
		{ 
            int sourceId = continuousEffect.GetComponent<EffectEntity>().SourceId;
			Entity sourceEntity = Model.GetEntityById(sourceId);

			// One effect per pair: two targets and three removable descriptors give six removal
			// effects.
			foreach (int targetId in activeTargets.TargetIds)
			{
				foreach (RemovableEffectDescriptor effectDescriptor in removableEffectDescriptors)
				{
					AddRemovalEffect(continuousEffect, effectDescriptor, sourceEntity, targetId);
				}
			}
		}

		private void AddRemovalEffect(Entity continuousEffect, RemovableEffectDescriptor descriptor,
			Entity sourceEntity, int targetId)
		{
			Effect resetEffect = descriptor.ToRemovalEffect(Instances, continuousEffect);
            // The source entity is looked up by SourceId, and its Id is what the effect stores.
            resetEffect.SourceId = sourceEntity.Id;
            resetEffect.TargetId = targetId;
			resetEffect.RequiresTargetValidation = false;

			Effects.AddAfterCurrentGroup(resetEffect);
		}
	}
}
