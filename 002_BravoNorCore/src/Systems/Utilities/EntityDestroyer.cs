/*
 * Removes an entity from the model and returns it to the instance pool, together with every effect
 * entity listed in its EffectEntities component.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class EntityDestroyer
    {
		[Inject]
		public InstanceManager Instances { private get; set; }
		[Inject]
		public EntityModel Model { private get; set; }

		public virtual void DestroyEntity(Entity entity)
		{
			// Effect entities are destroyed first, because their ids are read from the parent's
			// component.
			DestroyEffectEntities(entity);
			Model.RemoveEntity(entity);
			Instances.Return(entity);
		}

		public void DestroyEffectEntities(Entity entity)
		{
			EffectEntities effectEntitiesComponent = entity.GetComponent<EffectEntities>();
			// An entity with no EffectEntities component has nothing extra to destroy.
			if (effectEntitiesComponent == null)
				return;

			foreach (int effectEntityId in effectEntitiesComponent.EntityIds)
			{
				Entity effectEntity = Model.GetEntityById(effectEntityId);
				Instances.Return(effectEntity);
				Model.RemoveEntity(effectEntity);
			}
		}
	}
}
