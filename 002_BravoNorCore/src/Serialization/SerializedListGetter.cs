/*
 * Fetches a required list entry from a serialized dictionary. A missing key or null value throws a
 * "Missing" error, and a value that is not a List<object>, such as an array, throws a "not a list"
 * error.
 */
using System.Collections.Generic;

namespace BravoNor.Core.Serialization
{
    public static class SerializedListGetter
    {
        public static IEnumerable<object> GetSerializedList(IDictionary<string, object> properties, string keyName)
        {
            object value;
            properties.TryGetValue(keyName, out value);
            if (value == null)
            {
                throw new SerializationException("Missing " + keyName + " key");
            }

            var serializedList = value as List<object>;
            if (serializedList == null)
            {
                throw new SerializationException("Value for " + keyName + " key is not a list");
            }

            return serializedList;
        }
    }
}
