/*
 * Writes a Subtypes component as a dictionary with its subtype ids under the subtypes key.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Serialization.Components
{
    public class SubtypesSerializer : Serializer
    {
        public const string SUBTYPES_KEY = "subtypes";
        
        public Dictionary<string, object> Serialize(object obj)
        {
            return new Dictionary<string, object>
            {
                { SUBTYPES_KEY, SerializeSubtypes((Subtypes)obj) }
            };
        }

        /// <summary>
        /// Returns a fresh copy, so the serialized list is independent of the component's list.
        /// </summary>
        private List<int> SerializeSubtypes(Subtypes subtypes)
        {
            var serializedSubtypes = new List<int>();
            serializedSubtypes.AddRange(subtypes.SubtypeList);
            return serializedSubtypes;
        }
    }
}
