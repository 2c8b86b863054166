/*
 * Writes an EffectValueDescriptor's map as string pairs under the DestToSourceMap key, storing
 * both sides as enum names for the matching deserializer to parse back.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Serialization.Components
{
    public class EffectValueDescriptorSerializer : Serializer
    {
        public const string MAP_KEY = "DestToSourceMap";
        
        public Dictionary<string, object> Serialize(object obj)
        {
            return new Dictionary<string, object>
            {
                { MAP_KEY, SerializeDestToSourceMap((EffectValueDescriptor)obj) }
            };
        }

        private object SerializeDestToSourceMap(EffectValueDescriptor effectValueDescriptor)
        {
            var map = new Dictionary<string, object>();

            foreach (var mapping in effectValueDescriptor.DestToSourceMap)
            {
                // ToString gives the member name; a value with no named member would come out as
                // its number.
                map[mapping.Key.ToString()] = mapping.Value.ToString();
            }
            
            return map;
        }
    }
}
