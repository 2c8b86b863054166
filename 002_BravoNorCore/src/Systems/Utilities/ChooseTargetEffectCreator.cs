/*
 * Builds the three-step effect sequence used when a player must pick an effect's targets: phase
 * start, blocking choose, then phase end. All three carry the effect's source id and its effect
 * entity id. Each also gets, as its TargetId, the id of the player who owns the source.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems.Utilities
{
	public class ChooseTargetEffectCreator
	{
		[Inject]
		public InstanceManager Instances { private get; set; }

		[Inject]
		public EntityModel Model { private get; set; }

		
		public bool ShouldAddChooseTargetEffects(TargetEntityFilter filter, ICollection<int> targets)
		{
			// A choice is only needed in CHOOSE mode with at least two candidates, so zero or one
			// target asks nothing.
			return filter.SelectionType == TargetSelectionType.CHOOSE && targets.Count > 1;
		}
		
		public PoolableList<Effect> CreateChooseTargetEffects(Entity effectEntity, TargetingPhase phase, EntityQueryContext context)
		{
			int sourceId = effectEntity.GetComponent<EffectEntity>().SourceId;
			
			// The list is acquired from the pool and handed back to the caller together with its
			// three effects.
			PoolableList<Effect> effects = Instances.Acquire<PoolableList<Effect>>();
			
			int ownerPlayerId = GetOwnerPlayerIdForEffect(sourceId);

			ChooseTargetPhaseStartEffect startEffect = Instances.Acquire<ChooseTargetPhaseStartEffect>();
			SetEffectContextValues(startEffect, sourceId, ownerPlayerId, effectEntity.Id);
			
			ChooseTargetBlockingEffect chooseEffect = Instances.Acquire<ChooseTargetBlockingEffect>();
			chooseEffect.Phase = phase;
			// The blocking effect gets a copy of the query context's effect data.
			chooseEffect.Data.CopyFrom(context.EffectData);
			SetEffectContextValues(chooseEffect, sourceId, ownerPlayerId, effectEntity.Id);
						
			ChooseTargetPhaseEndEffect endEffect = Instances.Acquire<ChooseTargetPhaseEndEffect>();
			SetEffectContextValues(endEffect, sourceId, ownerPlayerId, effectEntity.Id);

			effects.Add(startEffect);
			effects.Add(chooseEffect);
			effects.Add(endEffect);
						
			return effects;
		}
		
		
		private void SetEffectContextValues(Effect effect, int sourceId, int targetId, int effectEntityId)
		{
			effect.TargetId = targetId;
			effect.SourceId = sourceId;
			effect.EffectEntityId = effectEntityId;
		}
		
		private int GetOwnerPlayerIdForEffect(int sourceId)
		{
			Entity entity = Model.GetEntityById(sourceId);
			if (entity == null)
				return -1; //-1 means no owner.
			
			return entity.GetComponent<Owner>().OwnerId;
		}
	}
}
