/*
 * Raised by the serializers and deserializers here for malformed data or unserializable types.
 */
using System;

namespace BravoNor.Core.Serialization
{
    public class SerializationException : Exception
    {
        public SerializationException(string message) : base(message)
        {
        }
    }
}
