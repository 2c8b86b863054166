/*
 * Rebuilds an entity's components from the list that EntitySerializer writes. For each entry, the
 * type is resolved, a component of that type is added, and ReferenceTypeDeserializer fills it. An
 * EffectEntitiesDescriptor component is then turned into links. The parent gains an EffectEntities
 * component listing the child ids, and each child gets an EffectEntity pointing back. Finally the
 * descriptor is cleared and removed.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Serialization.Engine
{
    public class EntityDeserializer : Deserializer
    {
        [Inject]
        public ReferenceTypeDeserializer ReferenceTypeDeserializer { private get; set; }
        
        public void Deserialize(
            object objectToPopulate, 
            Dictionary<string, object> properties)
        {
            var entity = (Entity)objectToPopulate;
            foreach (Dictionary<string, object> serializedComponent in GetSerializedComponents(properties))
            {
                DeserializeComponent(serializedComponent, entity);
            }
        }

        private IEnumerable<object> GetSerializedComponents(IDictionary<string, object> properties)
        {
            return SerializedListGetter.GetSerializedList(properties, EntitySerializer.COMPONENTS_KEY);
        }

        private void DeserializeComponent(
            IDictionary<string, object> serializedComponent, 
            Entity entity)
        {
            var componentType = SerializedTypeGetter.GetTypeFromSerializedState(serializedComponent);
            
            var component = entity.AddComponent(componentType);

            // Population must come before the descriptor check, because the descriptor's child
            // entities exist only after it is filled.
            ReferenceTypeDeserializer.Deserialize(component, serializedComponent);
            
            if (typeof(EffectEntitiesDescriptor) == componentType)
            {
                TransformToEffectEntities((EffectEntitiesDescriptor) component, entity);
            }
        }

        private void TransformToEffectEntities(
            EffectEntitiesDescriptor descriptor, 
            Entity entity)
        {
            // Reuses an existing EffectEntities component, appending to its ids rather than
            // replacing them.
            var effectEntities = entity.GetComponent<EffectEntities>() 
                                 ?? entity.AddComponent<EffectEntities>();

            foreach (var effectEntity in descriptor.Entities)
            {
                // For example, parent 7 with descriptor children 12 and 13 ends with EntityIds
                // containing 12 and 13, and both children get SourceId 7.
                SetupReciprocalRelationship(entity.Id, effectEntities, effectEntity);
            }
            
            descriptor.Entities.Clear();
            
            // Once the links are set, the descriptor is emptied and removed, so it does not stay
            // on the entity.
            entity.RemoveComponent<EffectEntitiesDescriptor>();
        }

        private static void SetupReciprocalRelationship(
            int entityId, 
            EffectEntities effectEntities, 
            Entity effectEntity)
        {
            effectEntities.EntityIds.Add(effectEntity.Id);

            effectEntity.AddComponent<EffectEntity>().SourceId = entityId;
        }
    }
}
