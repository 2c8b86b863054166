/*
 * A read-only wrapper over a JSON dictionary that returns typed values by key. A missing key, or
 * one whose value is null, returns default(T). A value of another type is cast directly and throws
 * InvalidCastException.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public struct JsonValueProvider
    {
        readonly IDictionary<string, object> JsonData;

        public JsonValueProvider(IDictionary<string, object> jsonData)
        {
            JsonData = jsonData;
        }

        public T GetValue<T>(string key)
        {
            T value = default(T);

            object genericValue;
            JsonData.TryGetValue(key, out genericValue);

            if (genericValue != null)
            {
                // This is a cast, not a conversion. For example, a JSON number stored as a long
                // cannot be read as GetValue<int>.
                value = (T)genericValue;
            }

            return value;
        }
    }
}
