/*
 * Creates card entities in the EntityModel by feeding a card's EntityDefinition dictionary to
 * Deserializer. Lookups by id go through CardDataProvider. The WithDefaultOwner variants perform
 * the same creation and then pass the entity to DefaultOwnerAssigner. The Load variants fill an
 * entity the caller already made instead of creating one.
 */
using BravoNor.Engine;
using System.Collections.Generic;
using BravoNor.Core.Serialization;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Utilities
{
    public class CardEntityFactory
    {
		[Inject] public EntityModel Model {set; private get;}
		[Inject] public Deserializer Deserializer {set; private get;}
        [Inject] public CardDataProvider CardDataProvider {set; private get;}
		[Inject] public DefaultOwnerAssigner DefaultOwnerAssigner {set; private get;}

        public virtual Entity CreateCardEntity(int cardId)
		{
			var entityData = LoadEntityData(cardId);
            // An unknown card id returns null before any entity is created, so no empty entity is
            // left in the model.
            if (entityData == null)
            {
                return null;
            }

            var entity = Model.CreateEntity();
            CreateCardEntity(entityData, entity);
            return entity;
        }

        public virtual Entity CreateCardEntity(CardData cardData)
        {
            var entity = Model.CreateEntity();
            // A null EntityDefinition still produces a new entity, just with nothing deserialized
            // into it.
            CreateCardEntity(cardData.EntityDefinition, entity);
            return entity;
        }

		public virtual Entity CreateCardEntityWithDefaultOwner(int cardId)
		{
			// For an unknown id, the null from CreateCardEntity is passed to AssignDefaultOwner
			// unchanged.
			Entity entity = CreateCardEntity(cardId);
			DefaultOwnerAssigner.AssignDefaultOwner(entity);
			return entity;
		}

        public virtual Entity CreateCardEntityWithDefaultOwner(CardData cardData)
		{
            Entity entity = CreateCardEntity(cardData);
			DefaultOwnerAssigner.AssignDefaultOwner(entity);
			return entity;
		}

		protected virtual void LoadCardEntity(int cardId, Entity entity)
		{
			// Unlike CreateCardEntity(int), an unknown id does not stop here: the given entity is
			// left as it was and still gets a default owner in LoadCardEntityWithDefaultOwner.
			var entityData = LoadEntityData(cardId);
			CreateCardEntity(entityData, entity);
		}

		public virtual void LoadCardEntityWithDefaultOwner(int cardId, Entity entity)
		{
			LoadCardEntity(cardId, entity);
			DefaultOwnerAssigner.AssignDefaultOwner(entity);
		}

        private void CreateCardEntity(Dictionary<string, object> entityData, Entity entity)
		{
			// Null data is skipped, so the entity keeps whatever components it already had.
			if (entityData != null) {
				Deserializer.Deserialize(entity, entityData);
			}
        }

		private Dictionary<string, object> LoadEntityData(int cardId)
		{
			CardData cardData = CardDataProvider.GetCardData(cardId);
			if (cardData == null)
			{
				return null; 
			}
			return cardData.EntityDefinition;
		}
    }
}
