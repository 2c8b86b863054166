/*
 * Wraps an object as {$type: assembly-qualified name of its runtime type, $data: the injected
 * PropertySerializer's dictionary}, and returns null for null. Recording the runtime type lets
 * ReferenceTypeDeserializer recreate the same subclass.
 */
using System.Collections.Generic;
using BravoNor.Core.Serialization;

namespace BravoNor.Core.Serialization
{
    public class ReferenceTypeSerializer : Serializer
    {
        public const string TYPE_KEY = "$type";
        public const string DATA_KEY = "$data";

        [Inject]
        public Serializer PropertySerializer { private get; set; }

        public virtual Dictionary<string, object> Serialize(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            return new Dictionary<string, object>
            {
                {TYPE_KEY, obj.GetType().AssemblyQualifiedName},
                {DATA_KEY, PropertySerializer.Serialize(obj)}
            };
        }
    }
}
