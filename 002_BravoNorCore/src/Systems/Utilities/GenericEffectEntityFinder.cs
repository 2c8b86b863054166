/*
 * Finds the effect entities that carry the TriggerType component and keeps only those whose
 * conditions hold. While each candidate's conditions are checked, the query context's SelfId is
 * set to the effect's source card. It is then restored, so the caller's context is left as it was.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems.Utilities
{
	public class GenericEffectEntityFinder<TriggerType> : EffectEntityFinder
		where TriggerType : Component
	{
		private readonly EntityQuery EffectValidationQuery = new HasComponentQuery (typeof(TriggerType));


		[Inject]
		public InstanceManager Instances { private get; set; }

		[Inject]
		public EntityFinder Finder  { private get; set; }

		[Inject]
		public EntityModel  Model  { private get; set; }

		[Inject]
		public TriggerValidator Validator { private get; set; }

		
		
		public PoolableList<Entity> AcquireEffectEntityList(EntityQueryContext context)
		{
			PoolableList<Entity> effectEntities = FindEffectEntities(context);
			
			//remove effect entities that don't meet their own conditions
			for (int i = 0; i < effectEntities.Count; i++)
			{
				// Decrementing i after RemoveAt makes the loop revisit the same index, which now
				// holds the next entity. With [A, B, C] and B failing at i = 1, B is removed, i
				// drops to 0, and the loop's i++ then checks C at index 1.
				if (!WillTrigger(effectEntities[i], context))
					effectEntities.RemoveAt(i--);
			}
			
			return effectEntities;
		}

		private PoolableList<Entity> FindEffectEntities(EntityQueryContext context)
		{
			var matching = Finder.FindEntities (EffectValidationQuery, context);
			
			// The matches are copied into a pooled list that the caller receives.
			var effectEntities = Instances.Acquire<PoolableList<Entity>> ();
			effectEntities.AddRange (matching);
			return effectEntities;
		}


		public bool WillTrigger(Entity effectEntity, EntityQueryContext context)
		{
			EffectEntity effectEntityComponent = effectEntity.GetComponent<EffectEntity>();
			if (effectEntityComponent == null)
				return  false;
			
			int previousId = context.SelfId; //store the old self id

			int effectSourceId = effectEntityComponent.SourceId; 
			context.SelfId = effectSourceId;
			
			//if its source card is missing it probably means the source card was unplayed/removed from play
			Entity effectSource = Model.GetEntityById(effectSourceId);
			if (effectSource == null)
			{
				context.SelfId = previousId;
				return false;
			}
			
			bool result = Validator.ShouldTriggerEffect(effectEntity, context);
			
			context.SelfId = previousId;		//restore the old self id
			
			return result;
		}
	}
}
