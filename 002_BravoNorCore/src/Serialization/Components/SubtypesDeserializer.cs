/*
 * Appends subtype ids to a Subtypes component from the list that SubtypesSerializer writes under
 * its subtypes key. Absent or non-List<object> data adds nothing.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Serialization.Components
{
    public class SubtypesDeserializer : Deserializer
    {
        public void Deserialize(object objectToPopulate, Dictionary<string, object> properties)
        {
            var subtypes = GetSubtypes(properties);
            if (subtypes != null)
            {
                var subtypesComponent = (Subtypes)objectToPopulate;
                foreach (var subtype in subtypes)
                {
                    // Entries must be boxed ints to unbox, and existing entries in SubtypeList are
                    // kept.
                    subtypesComponent.SubtypeList.Add((int) subtype);
                }
            }
        }

        private IEnumerable<object> GetSubtypes(IDictionary<string, object> properties)
        {
            object subtypes;

            properties.TryGetValue(SubtypesSerializer.SUBTYPES_KEY, out subtypes);

            return subtypes as List<object>;
        }
    }
}
