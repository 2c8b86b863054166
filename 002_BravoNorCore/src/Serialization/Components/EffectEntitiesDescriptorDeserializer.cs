/*
 * Fills an EffectEntitiesDescriptor by creating one new entity per serialized entry and handing
 * each to the injected Deserializer to populate. It reads the list stored under the key that
 * EffectEntitiesDescriptorSerializer writes.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Serialization.Components
{
    public class EffectEntitiesDescriptorDeserializer : Deserializer
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public Deserializer Deserializer { private get; set; }

        public void Deserialize(
            object objectToPopulate, 
            Dictionary<string, object> properties)
        {
            var descriptor = (EffectEntitiesDescriptor) objectToPopulate;
            var serializedEntityList = GetSerializedEntityList(properties);
            // The foreach casts each element to Dictionary<string, object>, so an entry of any
            // other type throws InvalidCastException.
            foreach (Dictionary<string, object> serializedEntity in serializedEntityList)
            {
                descriptor.Entities.Add(DeserializeEntity(serializedEntity));
            }
        }

        private static IEnumerable<object> GetSerializedEntityList(Dictionary<string, object> properties)
        {
            return SerializedListGetter.GetSerializedList(properties, EffectEntitiesDescriptorSerializer.ENTITIES_KEY);
        }

        private Entity DeserializeEntity(Dictionary<string, object> serializedEntity)
        {
            // The entity is created first so that the injected Deserializer has a target to fill.
            var entity = Model.CreateEntity();
            
            Deserializer.Deserialize(entity, serializedEntity);
            
            return entity;
        }
    }
}
