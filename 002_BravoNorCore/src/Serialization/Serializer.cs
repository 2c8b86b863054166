/*
 * Declares a contract that turns any object into a string-keyed dictionary of values.
 */
using System.Collections.Generic;

namespace BravoNor.Core.Serialization
{
    public interface Serializer
    {
        Dictionary<string, object> Serialize(object obj);
    }
}
