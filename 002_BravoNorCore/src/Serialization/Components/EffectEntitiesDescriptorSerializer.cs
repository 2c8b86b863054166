/*
 * Writes an EffectEntitiesDescriptor as a dictionary whose entities key holds one serialized form
 * per child entity, in list order, each produced by the injected EntitySerializer.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Serialization.Components
{
    public class EffectEntitiesDescriptorSerializer : Serializer
    {
        public const string ENTITIES_KEY = "entities";
        
        [Inject]
        public Serializer EntitySerializer { private get; set; }

        public Dictionary<string, object> Serialize(object obj)
        {
            return new Dictionary<string, object>
            {
                { ENTITIES_KEY, SerializeEntities((EffectEntitiesDescriptor) obj)}
            };
        }

        /// <summary>
        /// Public, so a caller can get the entity list without the wrapping dictionary; an empty
        /// descriptor yields an empty list.
        /// </summary>
        public List<object> SerializeEntities(
            EffectEntitiesDescriptor effectEntitiesDescriptor)
        {
            var entities = new List<object>();
            foreach (var entity in effectEntitiesDescriptor.Entities)
            {
                entities.Add(EntitySerializer.Serialize(entity));
            }

            return entities;
        }
    }
}
