/*
 * Restores an EffectValueDescriptor's destination-to-source map from string pairs, parsing each
 * key and value back to EffectValue by name. MAP_KEY must stay equal to the serializer's constant
 * of the same name.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Serialization.Components
{
    public class EffectValueDescriptorDeserializer : Deserializer
    {
        private const string MAP_KEY = "DestToSourceMap";
        
        public void Deserialize(
            object objectToPopulate, 
            Dictionary<string, object> properties)
        {
            var descriptor = (EffectValueDescriptor)objectToPopulate;
            var serializedMap = GetSerializedMap(properties);
            // A missing map, or one not stored as Dictionary<string, object>, leaves the
            // descriptor unchanged.
            if (serializedMap != null)
            {
                ParseMapValues(serializedMap, descriptor);
            }
        }

        private static void ParseMapValues(
            Dictionary<string, object> serializedMap, 
            EffectValueDescriptor descriptor)
        {
            foreach (string key in serializedMap.Keys)
            {
                // Enum.Parse here is case-sensitive and throws ArgumentException on an unknown
                // name. The value must be a string, or its cast fails.
                var keyValue = (EffectValue) Enum.Parse(typeof(EffectValue),
                    key);
                
                var value = (EffectValue)Enum.Parse(typeof(EffectValue),
                    (string)serializedMap[key]);
                
                // Indexer assignment overwrites any mapping already present for the key instead of
                // throwing.
                descriptor.DestToSourceMap[keyValue] = value;
            }
        }

        private static Dictionary<string, object> GetSerializedMap(IDictionary<string, object> properties)
        {
            object mapObject;

            properties.TryGetValue(MAP_KEY, out mapObject);
            
            return mapObject as Dictionary<string, object>;
        }
    }
}
