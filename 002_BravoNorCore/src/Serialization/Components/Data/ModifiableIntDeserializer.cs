/*
 * Restores only the BaseValue of a ModifiableInt, so its key must match the one
 * ModifiableIntSerializer writes.
 */
using System.Collections.Generic;
using BravoNor.Engine.Components.Data;

namespace BravoNor.Core.Serialization.Components.Data
{
    public class ModifiableIntDeserializer : Deserializer
    {
        public const string BASE_VALUE_KEY = "BaseValue";
        
        public void Deserialize(object objectToPopulate, Dictionary<string, object> properties)
        {
            // A missing key throws KeyNotFoundException, and the value must be a boxed int for the
            // unboxing cast to succeed.
            var baseValue = (int)properties[BASE_VALUE_KEY];
            
            var modifiableInt = (ModifiableInt)objectToPopulate;
            modifiableInt.BaseValue = baseValue;
        }
    }
}
