/*
 * Rebuilds a ModifiableCounterGroup from the dictionary form that ModifiableCounterGroupSerializer
 * writes, reading its keys from that class's constants.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Serialization.Components.Data
{
    public class ModifiableCounterGroupDeserializer : Deserializer
    {
        public void Deserialize(object objectToPopulate, Dictionary<string, object> properties)
        {
            // The persistence flag is required: a missing key throws KeyNotFoundException, and a
            // non-bool value fails the cast.
            var isPersistent = (bool)properties[ModifiableCounterGroupSerializer.PERSISTENT_KEY];
            
            var counter = (ModifiableCounterGroup)objectToPopulate;
            counter.IsPersistent = isPersistent;
            var durations = GetCounters(properties);
            if (durations != null)
            {
                foreach (var duration in durations)
                {
                    // Each entry is unboxed as int before the enum conversion, so entries must be
                    // boxed ints. Durations are appended to whatever the group already holds.
                    var counterDuration = (EffectDuration)(int)duration;
                    counter.Durations.Add(counterDuration);
                }
            }
        }
        
        /// <summary>
        /// A missing key, or a value that is not a List&lt;object&gt;, yields null, which leaves
        /// the durations untouched.
        /// </summary>
        private IEnumerable<object> GetCounters(IDictionary<string, object> properties)
        {
            object counters;

            properties.TryGetValue(ModifiableCounterGroupSerializer.COUNTERS_KEY, out counters);

            return counters as List<object>;
        }
    }
}
