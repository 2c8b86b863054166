/*
 * Turns a ModifiableCounterGroup into a two-key dictionary holding the persistence flag and its
 * durations as a list of boxed ints, the shape ModifiableCounterGroupDeserializer reads back.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Serialization.Components.Data
{
    public class ModifiableCounterGroupSerializer : Serializer
    {
        public const string PERSISTENT_KEY = "IsPersistent";

        public const string COUNTERS_KEY = "Counters";

        public virtual Dictionary<string, object> Serialize(object obj)
        {
            var counter = (ModifiableCounterGroup)obj;
            return new Dictionary<string, object>
            {
                {PERSISTENT_KEY, counter.IsPersistent},
                {COUNTERS_KEY, SerializeDurations(counter)}
            };
        }

        /// <summary>
        /// Durations are stored as their integer values, not names, so renumbering EffectDuration
        /// changes what stored data means.
        /// </summary>
        private List<object> SerializeDurations(ModifiableCounterGroup counter)
        {
            var serializedDurations = new List<object>();

            foreach (var duration in counter.Durations)
            {
                serializedDurations.Add((int)duration);
            }
            
            return serializedDurations;
        }
    }
}
