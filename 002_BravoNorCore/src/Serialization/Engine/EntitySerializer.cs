/*
 * Writes an entity as a dictionary whose components key holds each component's serialized form,
 * produced by ReferenceTypeSerializer. The entity's id is not written.
 */
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Serialization.Engine
{
    public class EntitySerializer : Serializer
    {
        public const string COMPONENTS_KEY = "components";
        
        [Inject]
        public ReferenceTypeSerializer ReferenceTypeSerializer { private get; set; }

        [Inject]
        public InstanceManager InstanceManager { private get; set; }

        public Dictionary<string, object> Serialize(object obj)
        {
            var entity = (Entity) obj;
            return new Dictionary<string, object>
            {
                { COMPONENTS_KEY, SerializeComponents(entity) }
            };
        }

        private List<object> SerializeComponents(Entity entity)
        {
            var serializedComponents = new List<object>();
            var components = entity.GetComponents<Component>();
            foreach (var component in components)
            {
                serializedComponents.Add(ReferenceTypeSerializer.Serialize(component));
            }

            // The collection from GetComponents goes back to InstanceManager only after the loop,
            // since it is not read again once returned.
            InstanceManager.Return(components);
            
            return serializedComponents;
        }
    }
}
