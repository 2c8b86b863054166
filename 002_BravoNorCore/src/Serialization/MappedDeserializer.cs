/*
 * Routes deserialization to the deserializer registered for the exact runtime type of the object
 * being filled, and falls back to the public DefaultDeserializer field when none is registered.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Core.Serialization
{
    public class MappedDeserializer : Deserializer
    {
        private readonly Dictionary<Type, Deserializer> DeserializerMap = new Dictionary<Type, Deserializer>();
        public Deserializer DefaultDeserializer;

        public void MapDeserializer<T>(Deserializer deserializer)
        {
            DeserializerMap[typeof(T)] = deserializer;
        }

        public void Deserialize(object objectToPopulate, Dictionary<string, object> properties)
        {
            var deserializer = GetDeserializerForObject(objectToPopulate);
            deserializer.Deserialize(objectToPopulate, properties);
        }

        private Deserializer GetDeserializerForObject(object objectToPopulate)
        {
            var objectType = objectToPopulate.GetType();
            Deserializer deserializer;
            DeserializerMap.TryGetValue(objectType, out deserializer);
            // There is no subclass matching: a type derived from a mapped type uses the fallback.
            // If DefaultDeserializer is also unset, the returned value is null and the caller's
            // Deserialize call on it throws.
            return deserializer ?? DefaultDeserializer;
        }
    }
}
