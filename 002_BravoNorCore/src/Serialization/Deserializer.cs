/*
 * Declares a contract that fills an existing object from a string-keyed property dictionary.
 */
using System.Collections.Generic;

namespace BravoNor.Core.Serialization
{
    public interface Deserializer
    {
        void Deserialize(object objectToPopulate, Dictionary<string, object> properties);
    }
}
